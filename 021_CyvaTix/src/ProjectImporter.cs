/*
 * EXTRACTS PROJECTS FROM A ZIP WHOSE ENTRY NAMES BEGIN WITH A PROJECT FOLDER NAME AND GIVES EACH
 * PROJECT ITS OWN FOLDER UNDER THE PROJECTS PATH. IT THEN LOADS, RENAMES, SAVES AND REGISTERS EACH
 * ONE AND ASKS ABOUT ITS SCRIPTS. THE TWO IMPORTERS FOLLOW THE SAME STEPS: ONE REGISTERS AND
 * DELETES THROUGH THE MANAGED-PROJECT CALLS, THE OTHER THROUGH THE SHARED-PROJECT CALLS. THE BASE
 * CLASS SUPPLIES THE FILE DIALOG, A BUILD LOOKUP THAT EXTRACTS ONE PROJECT TO A THROWAWAY FOLDER,
 * AND THE DeletingCallback THAT RECEIVES EACH IMPORTED DISPLAY NAME AT THE END.
 */
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WPFLocalizeExtension.Engine;

namespace CyvaTix;

public abstract class ProjectImporterBase
{
  /// <summary>
  /// CALLED ONCE PER IMPORTED PROJECT WITH ITS DISPLAY NAME, AFTER ALL PROJECTS ARE LOADED; IT IS
  /// NOT CALLED WHEN THE USER CANCELS A CONFLICT PROMPT.
  /// </summary>
  public Action<string> DeletingCallback { get; set; }

  /// <summary>
  /// RETURNS AN EMPTY STRING WHEN THE DIALOG IS CLOSED WITHOUT A CHOICE, WHICH THE IMPORT METHODS
  /// TREAT AS NOTHING TO IMPORT.
  /// </summary>
  public string OpenImportProjectsDialog()
  {
    var path = string.Empty;
    var openFileDialog = new OpenFileDialog { DefaultExt = ".zip", Filter = Babl.GetString( "ZipFiles" ) + "|*.zip" };
    if ( openFileDialog.ShowDialog() == true ) path = openFileDialog.FileName;

    return path;
  }

  /// <summary>
  /// READS THE BUILD OF ONE PROJECT INSIDE THE ZIP BY EXTRACTING ONLY ITS ENTRIES TO A UNIQUE TEMP
  /// FOLDER AND LOADING ITS project.ipsx; ANY FAILURE IS SWALLOWED AND LEAVES build AT 0.
  /// </summary>
  protected static void CompareProjectBuilds( string sourcePath, string projectName, out int build )
  {
    build = 0;
    var tempFolder = Path.Combine( SystemVariables.TempDir, "Project_" + Guid.NewGuid() );
    try
    {
      var zip = ZipStorer.Open( sourcePath, FileAccess.Read );
      foreach ( var entry in zip.ReadCentralDir() )
      {
        var split = entry.FilenameInZip.Split( new[] { '/' }, 2 );
        if ( split[0] != projectName )
          continue;

        var target = Path.Combine( tempFolder, projectName , split[1]);
        // ENTRIES WHOSE PATH WOULD RESOLVE OUTSIDE THE PROJECT'S TEMP FOLDER ARE SKIPPED.
        if ( !IsWithinFolder( Path.Combine( tempFolder, projectName ), target ) )
          continue;

        zip.ExtractFile( entry, target );
      }

      var project = new Project( null, true ) {FilePath = Path.Combine( tempFolder, projectName, "project.ipsx" ) };

      project.Load( true );
      build = project.Build;
    }
    catch
    {
    }
    finally
    {
      FileIO.TryDeleteDirectory( tempFolder, "*.*" );
    }
  }

  private static bool IsWithinFolder( string folder, string path )
  {
    // THE ROOT GETS EXACTLY ONE TRAILING SEPARATOR, SO "C:\P\Demo" DOES NOT ACCEPT "C:\P\Demo2\x".
    // GetFullPath FIRST RESOLVES "..", SO "C:\P\Demo\..\x" IS REJECTED. THE FOLDER ITSELF IS ALSO
    // REJECTED, BECAUSE ITS FULL PATH LACKS THE TRAILING SEPARATOR.
    var root = Path.GetFullPath( folder ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
    return Path.GetFullPath( path ).StartsWith( root, StringComparison.OrdinalIgnoreCase );
  }
}

/// <summary>
/// REGISTERS IMPORTED PROJECTS AS MANAGED PROJECTS; ManagedProjects LISTS THE KNOWN ONES USED FOR
/// NAME CONFLICTS.
/// </summary>
public class ProjectImporter : ProjectImporterBase
{
  public ProjectImporter( IEnumerable<ManagedProjectTO> managedProjects ) => ManagedProjects = managedProjects;

  private IEnumerable<ManagedProjectTO> ManagedProjects { get; }

  private static bool IsWithinFolder( string folder, string path )
  {
    var root = Path.GetFullPath( folder ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
    return Path.GetFullPath( path ).StartsWith( root, StringComparison.OrdinalIgnoreCase );
  }

  public List<ManagedProject> ImportManagedProjects( string zipPath, string projectsPath )
  {
    // TAKES A SNAPSHOT SO THE CONFLICT CHECKS USE ONE FIXED LIST FOR THE WHOLE IMPORT.
    var existings = ManagedProjects.ToArray();

    return ImportManagedProjects( zipPath, projectsPath, existings );
  }

  /// <summary>
  /// WORKS IN TWO PASSES: THE FIRST EXTRACTS EVERY ENTRY AND RECORDS EACH PROJECT FOLDER IN
  /// extracted, AND THE SECOND LOADS AND REGISTERS EACH RECORDED PROJECT. A NULL OR EMPTY PATH
  /// ARGUMENT GIVES AN EMPTY LIST.
  /// </summary>
  private List<ManagedProject> ImportManagedProjects( string zipPath, string projectsPath, ManagedProjectTO[] existingProjects )
  {
    var projects = new List<ManagedProject>();
    var names    = new List<string>();
    // IMPORT THE PROJECTS
    if ( !string.IsNullOrEmpty( zipPath ) && !string.IsNullOrEmpty( projectsPath ) )
    {
      var zip = ZipStorer.Open( zipPath, FileAccess.Read );

      var destinationProjectName  = string.Empty;
      var currentSourceProjectName = string.Empty;
      var currentProjectPath = string.Empty;
      var extracted = new List<(string Path, string Name)>();

      foreach ( var entry in zip.ReadCentralDir() )
      {
        // THE FORMAT FOR entry.FilenameInZip IS "projectname/ipsx grouping path name/more info...".
        // WE WANT TO SPLIT THE NAME FROM THE OTHER PATH ELEMENTS.
        var split = entry.FilenameInZip.Split( new[] { '/' }, 2 );
        // WITH A LIMIT OF 2, Split NEVER RETURNS MORE THAN TWO PARTS, SO THIS ONLY SKIPS ENTRIES
        // WITH NO '/' AT ALL.
        if ( split.Length is < 2 or > 2 )
          // THE NAME MUST CONTAIN AT LEAST 2 VALUES
          continue;

        var projectName = split[0];
        // REJECTS A FIRST SEGMENT SUCH AS ".." OR AN EMPTY ONE, WHICH WOULD RESOLVE TO THE
        // PROJECTS FOLDER OR ABOVE IT.
        if ( !IsWithinFolder( projectsPath, Path.Combine( projectsPath, projectName ) ) )
          continue;

        // THE PROJECT NAME IS INSIDE THE PATH, IF THIS IS THE FIRST FILE OR THE FILE BELONGS TO A NEW PROJECT WE MUST PUT IT IN A NEW FOLDER (IF NEEDED CHANGING ITS NAME).
        if ( projectName != currentSourceProjectName )
        {
          // A NEW PROJECT IS DETECTED ONLY WHEN THE FIRST SEGMENT CHANGES, SO A PROJECT'S ENTRIES
          // ARE EXPECTED TO BE CONSECUTIVE, AS THE EXPORTER WRITES THEM. A NAME THAT COMES BACK
          // LATER FINDS ITS OWN FOLDER ALREADY PRESENT AND IS EXTRACTED AGAIN UNDER A SUFFIXED
          // NAME.
          currentSourceProjectName = projectName;
          destinationProjectName   = currentSourceProjectName; // INITIALLY, THE NEW PROJECT NAME IS THE SAME AS THE ORIGINAL
          currentProjectPath = Path.Combine( projectsPath, destinationProjectName );

          var i = 1;
          // TRIES "Demo", THEN "Demo1", "Demo2" AND SO ON UNTIL NEITHER A KNOWN PROJECT NOR A
          // FOLDER USES THE NAME; E.G. IF "Demo" AND "Demo1" ARE TAKEN, THE LOOP ENDS WITH "Demo2"
          // AND i = 3.
          while ( existingProjects.Any( p => p.Name == destinationProjectName ) || Directory.Exists( currentProjectPath ) )
          {
            destinationProjectName = currentSourceProjectName + i;
            currentProjectPath = Path.Combine( projectsPath, destinationProjectName );
            i++;
          }

          // i > 1 MEANS AT LEAST ONE RENAME WAS NEEDED. A CLASH THAT COMES ONLY FROM A LEFTOVER
          // FOLDER FINDS NO KNOWN PROJECT BELOW AND KEEPS THE SUFFIXED NAME WITHOUT ASKING.
          if ( i > 1 )
          {
            // THE PROJECT ALREADY EXISTS
            var existingProject = ManagedProjects.FirstOrDefault( proj => proj.Name == currentSourceProjectName );
            if ( existingProject != null )
            {
              // THE ZIP'S BUILD IS SHOWN NEXT TO THE KNOWN PROJECT'S BUILD; IT IS 0 WHEN IT COULD
              // NOT BE READ.
              CompareProjectBuilds( zipPath, existingProject.Name, out var importBuild );
              var confirm = CMessageBox.Show( string.Format ( Babl.GetString( "DifferentProjectBuilds" ),currentSourceProjectName, existingProject.Build, importBuild ),
                                              Babl.GetString( "ConfirmDeleteTitle" ), eMessageBoxButton.YesNoCancel, eMessageBoxImage.Question );
              // YES REPLACES THE KNOWN PROJECT, NO KEEPS IT AND IMPORTS UNDER THE SUFFIXED NAME,
              // AND CANCEL ENDS THE IMPORT.
              switch ( confirm )
              {
                case eMessageBoxResult.Cancel :
                  // RETURNS BEFORE THE LOAD PASS, SO NOTHING EXTRACTED SO FAR IS LOADED OR
                  // REGISTERED, AND DeletingCallback IS NOT CALLED.
                  return projects;

                case eMessageBoxResult.Yes :
                  // RUNS THE DELETION SYNCHRONOUSLY SO IT HAS FINISHED BEFORE THE ORIGINAL NAME
                  // AND FOLDER ARE REUSED.
                  ManagedProjectServiceFacade.ProjectDelete( existingProject.Id ).RunSynchronously();

                  destinationProjectName = currentSourceProjectName;
                  currentProjectPath = Path.Combine( projectsPath, destinationProjectName );
                  break;
              }
            }
          }

          // CREATE THE PROJECT FOLDER
          Directory.CreateDirectory( currentProjectPath );
          // ONE RECORD PER PROJECT FOLDER, WITH THE NAME IT WILL BE GIVEN WHEN LOADED.
          extracted.Add( ( currentProjectPath, destinationProjectName ) );
        }

        // EXTRACT THE FILE FROM THE ZIP
        var target = Path.Combine( currentProjectPath, split[1] );
        // SKIPS ENTRIES WHOSE REMAINING PATH USES ".." OR A ROOT TO LEAVE THE PROJECT FOLDER.
        if ( !IsWithinFolder( currentProjectPath, target ) )
          continue;

        zip.ExtractFile( entry, target );
      }

      // EVERY PROJECT OF THE ZIP IS LOADED AND REGISTERED, NOT ONLY THE LAST ONE.
      foreach ( var (path, name) in extracted )
      {
        currentProjectPath = path;
        destinationProjectName = name;

        // LOAD THE PROJECT.
        ZoneCollection.IsImporting = true;
        var p = ProjectCollection.Instance.Load( Path.Combine( currentProjectPath, "project.ipsx" ), true, true );
        ZoneCollection.IsImporting = false;
        // WHEN Load RETURNS NULL THE PROJECT IS SKIPPED, AND ITS EXTRACTED FOLDER IS LEFT IN
        // PLACE.
        if ( p != null )
        {
          // SETTING THE NAME AND SAVING MAKES THE PROJECT FILE CARRY THE POSSIBLY SUFFIXED
          // DESTINATION NAME BEFORE IT IS REGISTERED.
          p.Properties.Name = destinationProjectName;
          p.Save( null, null, true, false );

          // ADD THE PROJECT TO THE MANAGED PROJECTS LIST.
          var project = ManagedProjectServiceFacade.ExportToService( p, null, null );
          ManagedProjectServiceFacade.Log( Babl.GetString( "Imported" ), project, null );

          // CHECK SCRIPTS
          var current = Project.Current;
          // THE SCRIPT CALLS BELOW GO THROUGH Project.Current, SO THE IMPORTED PROJECT IS MADE
          // CURRENT FOR THEM AND THE PREVIOUS ONE IS RESTORED AFTERWARDS.
          Project.Current = p;
          if ( !Project.Current.ScriptsValidated() )
          {
            // THE USER IS ASKED ONLY WHEN NO ANSWER IS STORED FOR THIS PROJECT ID; OTHERWISE A
            // STORED YES VALIDATES THE SCRIPTS WITHOUT ASKING.
            if ( !Project.Current.ScriptAnswered( project.Id.ToString() ) )
            {
              var result = CMessageBox.Show( Babl.GetString( "UntrustedScriptQuestion" ), Babl.GetString( "UntrustedScriptQuestionTitle" ) + " " + Project.Current.DisplayName,
                                             eMessageBoxButton.YesNo, eMessageBoxImage.Question );
              var response = false;
              if ( result == eMessageBoxResult.Yes )
              {
                Project.Current.ValidateScripts();
                response = true;
              }

              Project.Current.ScriptsWriteResponse( project.Id.ToString(), response );
            }
            else if ( Project.Current.ScriptResponse( project.Id.ToString() ) )
            {
              Project.Current.ValidateScripts();
            }

            // Refactor RUNS WHENEVER THE SCRIPTS WERE NOT ALREADY VALIDATED, WHATEVER THE ANSWER.
            Project.Current.Refactor();
          }

          Project.Current = current;

          projects.Add( project );
          names.Add( p.DisplayName );
        }
      }
    }

    // THE DISPLAY NAMES GATHERED IN THE LOAD PASS ARE HANDED OVER HERE IN IMPORT ORDER.
    if ( DeletingCallback != null )
      names.ForEach( DeletingCallback );

    return projects;
  }
}

/// <summary>
/// MIRRORS ProjectImporter STEP FOR STEP, BUT REGISTERS THROUGH ShareToService, DELETES WITH
/// SharedProjectDelete AND STORES SCRIPT ANSWERS THROUGH THE SHARED-SCRIPT CALLS; SharedProjects
/// SUPPLIES THE KNOWN NAMES FOR CONFLICTS.
/// </summary>
public class SharedProjectImporter : ProjectImporterBase
{
  public SharedProjectImporter( IEnumerable<ManagedProjectTO> sharedProjects ) => SharedProjects = sharedProjects;

  private IEnumerable<ManagedProjectTO> SharedProjects { get; }

  private static bool IsWithinFolder( string folder, string path )
  {
    var root = Path.GetFullPath( folder ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
    return Path.GetFullPath( path ).StartsWith( root, StringComparison.OrdinalIgnoreCase );
  }

  public List<ManagedProject> ImportSharedProjects( string zipPath, string projectsPath )
  {
    var existings = SharedProjects.ToArray();

    return ImportSharedProjects( zipPath, projectsPath, existings );
  }

  private List<ManagedProject> ImportSharedProjects( string zipPath, string projectsPath, ManagedProjectTO[] existingProjects )
  {
    var projects = new List<ManagedProject>();
    var names    = new List<string>();
    // IMPORT THE PROJECTS
    if ( !string.IsNullOrEmpty( zipPath ) && !string.IsNullOrEmpty( projectsPath ) )
    {
      var zip = ZipStorer.Open( zipPath, FileAccess.Read );

      var destinationProjectName  = string.Empty;
      var currentSourceProjectName = string.Empty;
      var currentProjectPath = string.Empty;
      var extracted = new List<(string Path, string Name)>();

      foreach ( var entry in zip.ReadCentralDir() )
      {
        // THE FORMAT FOR entry.FilenameInZip IS "projectname/ipsx grouping path name/more info...".
        // WE WANT TO SPLIT THE NAME FROM THE OTHER PATH ELEMENTS.
        var split = entry.FilenameInZip.Split( new[] { '/' }, 2 );
        if ( split.Length is < 2 or > 2 )
          // THE NAME MUST CONTAIN AT LEAST 2 VALUES
          continue;

        var projectName = split[0];
        if ( !IsWithinFolder( projectsPath, Path.Combine( projectsPath, projectName ) ) )
          continue;

        // THE PROJECT NAME IS INSIDE THE PATH, IF THIS IS THE FIRST FILE OR THE FILE BELONGS TO A NEW PROJECT WE MUST PUT IT IN A NEW FOLDER (IF NEEDED CHANGING ITS NAME).
        if ( projectName != currentSourceProjectName )
        {
          currentSourceProjectName = projectName;
          destinationProjectName   = currentSourceProjectName; // INITIALLY, THE NEW PROJECT NAME IS THE SAME AS THE ORIGINAL
          currentProjectPath = Path.Combine( projectsPath, destinationProjectName );

          var i = 1;
          // SAME SUFFIX SEARCH AS THE MANAGED IMPORTER: "Demo" BECOMES "Demo1", "Demo2" AND SO ON
          // UNTIL THE NAME IS FREE.
          while ( existingProjects.Any( p => p.Name == destinationProjectName ) || Directory.Exists( currentProjectPath ) )
          {
            destinationProjectName = currentSourceProjectName + i;
            currentProjectPath = Path.Combine( projectsPath, destinationProjectName );
            i++;
          }

          if ( i > 1 )
          {
            // THE PROJECT ALREADY EXISTS
            var existingProject = SharedProjects.FirstOrDefault( proj => proj.Name == currentSourceProjectName );
            if ( existingProject != null )
            {
              CompareProjectBuilds( zipPath, existingProject.Name, out var importBuild );
              var confirm = CMessageBox.Show( string.Format ( Babl.GetString( "DifferentProjectBuilds" ),currentSourceProjectName, existingProject.Build, importBuild ),
                                              Babl.GetString( "ConfirmDeleteTitle" ), eMessageBoxButton.YesNoCancel, eMessageBoxImage.Question );
              // YES DELETES THE SHARED PROJECT AND REUSES THE ORIGINAL NAME, NO KEEPS THE SUFFIXED
              // NAME, AND CANCEL RETURNS BEFORE ANYTHING IS LOADED.
              switch ( confirm )
              {
                case eMessageBoxResult.Cancel :
                  return projects;

                case eMessageBoxResult.Yes :
                  ManagedProjectServiceFacade.SharedProjectDelete( existingProject.Id ).RunSynchronously();

                  destinationProjectName = currentSourceProjectName;
                  currentProjectPath = Path.Combine( projectsPath, destinationProjectName );
                  break;
              }
            }
          }

          // CREATE THE PROJECT FOLDER
          Directory.CreateDirectory( currentProjectPath );
          extracted.Add( ( currentProjectPath, destinationProjectName ) );
        }

        // EXTRACT THE FILE FROM THE ZIP
        var target = Path.Combine( currentProjectPath, split[1] );
        if ( !IsWithinFolder( currentProjectPath, target ) )
          continue;

        zip.ExtractFile( entry, target );
      }

      // EVERY PROJECT OF THE ZIP IS LOADED AND REGISTERED, NOT ONLY THE LAST ONE.
      foreach ( var (path, name) in extracted )
      {
        currentProjectPath = path;
        destinationProjectName = name;

        // LOAD THE PROJECT.
        ZoneCollection.IsImporting = true;
        var p = ProjectCollection.Instance.Load( Path.Combine( currentProjectPath, "project.ipsx" ), true, true );
        ZoneCollection.IsImporting = false;
        if ( p != null )
        {
          p.Properties.Name = destinationProjectName;
          p.Save( null, null, true, false );

          // ADD THE PROJECT TO THE MANAGED PROJECTS LIST.
          var project = ManagedProjectServiceFacade.ShareToService( p, null, null );
          ManagedProjectServiceFacade.Log( Babl.GetString( "Imported" ), project );

          // CHECK SCRIPTS
          var current = Project.Current;
          Project.Current = p;
          if ( !Project.Current.ScriptsValidated() )
          {
            // USES THE SHARED-SCRIPT ANSWER CALLS; AS IN THE MANAGED IMPORTER, IT ASKS ONLY WHEN
            // NO ANSWER IS STORED FOR THIS ID.
            if ( !Project.Current.SharedScriptAnswered( project.Id.ToString() ) )
            {
              var result = CMessageBox.Show( Babl.GetString( "UntrustedScriptQuestion" ), Babl.GetString( "UntrustedScriptQuestionTitle" ) + " " + Project.Current.DisplayName,
                                             eMessageBoxButton.YesNo, eMessageBoxImage.Question );
              var response = false;
              if ( result == eMessageBoxResult.Yes )
              {
                Project.Current.ValidateScripts();
                response = true;
              }

              Project.Current.SharedScriptsWriteResponse( project.Id.ToString(), response );
            }
            else if ( Project.Current.SharedScriptResponse( project.Id.ToString() ) )
            {
              Project.Current.ValidateScripts();
            }

            Project.Current.Refactor();
          }

          Project.Current = current;

          projects.Add( project );
          names.Add( p.DisplayName );
        }
      }
    }

    if ( DeletingCallback != null )
      names.ForEach( DeletingCallback );

    return projects;
  }
}
