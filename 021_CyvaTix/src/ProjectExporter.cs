/*
 * PACKS THE FOLDERS OF ONE OR MORE MANAGED PROJECTS INTO A TEMPORARY ZIP ON A BACKGROUND TASK
 * WHILE A PROGRESS WINDOW IS SHOWN, THEN ASKS ON THE UI THREAD WHERE TO SAVE IT. Export STARTS THE
 * TASK. ExportProjects LOCKS EACH PROJECT AND STORES ITS FILES UNDER A TOP FOLDER NAMED AFTER THE
 * PROJECT. EndExportProjects MOVES THE TEMPORARY ZIP TO THE CHOSEN FILE OR DELETES IT. THE token
 * FIELD CARRIES THE CANCEL REQUEST FROM THE PROGRESS WINDOW TO THE WORKER.
 */
using RenvaVel;
using IPSxCore;
using CyvaTixApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using WPFLocalizeExtension.Engine;

namespace CyvaTix;

public class ProjectExporter
{
  private readonly IEnumerable<ManagedProject> _projects;
  /// <summary>
  /// SET BY Export BEFORE THE TASK STARTS AND READ BY ExportProjects AFTER EACH PROJECT.
  /// </summary>
  private CancellationToken token;

  /// <summary>
  /// REMEMBERS THE FOLDER OF THE LAST SAVED ZIP SO THE NEXT SAVE DIALOG OF THIS INSTANCE OPENS
  /// THERE; IT STAYS EMPTY UNTIL A SAVE IS CONFIRMED.
  /// </summary>
  private string destinationFolder = string.Empty;

  public ProjectExporter( IEnumerable<ManagedProject> projects ) => _projects = projects;

  /// <summary>
  /// USES THE SOURCE FOLDER ITSELF AS THE PART TO STRIP, SO ENTRY NAMES ARE RELATIVE TO THE PROJECT
  /// FOLDER.
  /// </summary>
  private static void StoreFiles( string source, string name, ZipStorer zip )
  {
    StoreFiles( source, source, name, zip );
  }

  private static void StoreFiles( string source, string radical, string name, ZipStorer zip )
  {
    var files   = Directory.EnumerateFiles( source );
    var folders = Directory.EnumerateDirectories( source );

    foreach ( var file in files )
    {
      // E.G. RADICAL "C:\R\Projects\42" AND FILE "C:\R\Projects\42\a\b.x" GIVE "a\b.x", WHICH IS
      // STORED AS "Demo\a\b.x" WHEN name IS "Demo"; THE IMPORTER RELIES ON THAT LEADING PROJECT
      // SEGMENT.
      var path = file.Replace( radical, string.Empty ).TrimStart( Path.DirectorySeparatorChar );
      zip.AddFile( ZipStorer.Compression.Store, file, Path.Combine( name, path ), string.Empty );
    }

    // RECURSES WITH THE SAME RADICAL SO NESTED FILES KEEP THEIR FULL RELATIVE PATH.
    foreach ( var folder in folders ) StoreFiles( folder, radical, name, zip );
  }

  private void EndExportProjects( string tempFileName, string fileName )
  {
    if ( string.IsNullOrEmpty( tempFileName ) )
      return;

    if ( !File.Exists( tempFileName ) )
      return;

    var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
    Babl.TryGetString( "ExportSimple", out var title );
    saveFileDialog.Title = string.IsNullOrEmpty( title ) ? Babl.GetString( "ExportSimple" ) : title;
    saveFileDialog.FileName = fileName;
    saveFileDialog.DefaultExt = ".zip";
    saveFileDialog.Filter = Babl.GetString( "ZipFiles" ) + "|*.zip";
    // FALLS BACK TO THE DESKTOP WHEN NO EARLIER FOLDER IS KNOWN OR THAT FOLDER NO LONGER EXISTS.
    var initialDirectory = !string.IsNullOrEmpty( destinationFolder ) && Directory.Exists( destinationFolder )
      ? destinationFolder
      : Environment.GetFolderPath( Environment.SpecialFolder.Desktop );

    saveFileDialog.InitialDirectory = initialDirectory;

    if ( saveFileDialog.ShowDialog() == true )
    {
      var zipPath = saveFileDialog.FileName;
      destinationFolder = Path.GetDirectoryName( zipPath );
      FileIO.TryMove( tempFileName, zipPath, true, true, 10 );
    }
    else
    {
      // A DIALOG CLOSED WITHOUT A CHOICE DISCARDS THE TEMPORARY ZIP.
      FileIO.TryDelete( tempFileName );
    }
  }

  private string ExportProjects()
  {
    var deleteZip = true;
    ZipStorer zip = null;
    var tempPath = Path.GetTempFileName();

    try
    {
      var service = ManagedProjectServiceFacade.LocalService;

      zip = ZipStorer.Create( tempPath );

      foreach ( var project in _projects )
      {
        // A PROJECT THAT CANNOT BE LOCKED ABORTS THE WHOLE EXPORT; THE EXCEPTION FAULTS THE TASK,
        // AND THE FAULT CONTINUATION IN Export SHOWS ITS MESSAGE.
        if ( !service.TryLockManagedProject( project, true ) )
          throw new Exception( string.Format( Babl.GetString( "ManagedProjectLockedError" ), project.Name ) );

        try
        {
          var path = Path.Combine( ProjectManager.LocalRepositoryPath, "Projects", project.Id.ToString() );
          if ( Directory.Exists( path ) )
            StoreFiles( path, project.Name, zip );
        }
        finally
        {
          service.TryUnlockManagedProject( project, false );
        }
        service.Log( Babl.GetString( "Exported" ), project.Name, null, null, null );

        // CANCELLATION IS ONLY SEEN BETWEEN PROJECTS, SO THE PROJECT IN PROGRESS IS FINISHED
        // FIRST.
        if ( token.IsCancellationRequested )
          token.ThrowIfCancellationRequested();
      }

      // ONLY A COMPLETE RUN KEEPS THE ZIP; A THROW OR A CANCEL LEAVES deleteZip TRUE, AND THE
      // FINALLY BLOCK THEN DELETES IT.
      deleteZip = false;
      return tempPath;
    }
    finally
    {
      if ( zip != null )
      {
        zip.Close();
        if ( deleteZip )
          FileIO.TryDelete( tempPath );
      }
    }
  }

  public void Export()
  {
    // FOR A NULL OR EMPTY LIST NOTHING HAPPENS, NOT EVEN THE PROGRESS WINDOW.
    if ( _projects == null || !_projects.Any() )
      return;

    // CREATE THE CANCELLATION TOKEN.
    var cancelSource = new CancellationTokenSource();
    token = cancelSource.Token;

    // CREATE THE FILE NAME.
    var fileName = _projects.First().Name;

    // SHOW A WINDOW WITH THE WAITING TIME.
    IdrsProgressWindow.Show( Babl.GetString( "ExportingProjects" ), Babl.GetString( "Exporting" ), () => cancelSource.Cancel(), null, 100, true, false );

    // CREATE THE TASK TO ZIP THE FILES.
    var task = new Task<string>( ExportProjects );

    // THIS IS RUN IF THE TASK IS NOT CANCELED OR THROW AN EXCEPTION (IT MUST BE RUN FOR THE MAIN THREAD).
    task.ContinueWith( t =>
    {
      // RUNS ONLY WHEN ExportProjects RETURNED NORMALLY, SO t.Result HOLDS THE TEMPORARY ZIP PATH.
      IdrsProgressWindow.Close();
      // THE SAVE DIALOG GOES THROUGH THE DISPATCHER BECAUSE THIS CONTINUATION RUNS OFF THE UI
      // THREAD.
      Application.Current.Dispatcher.Invoke( () => EndExportProjects( t.Result, fileName ) );
    }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted |
       TaskContinuationOptions.NotOnCanceled );

    // THIS IS RUN IF THROW AN EXCEPTION.
    task.ContinueWith( t =>
    {
      // WITH NotOnRanToCompletion AND NotOnCanceled THIS RUNS ONLY FOR A FAULTED TASK. THE TASK
      // WAS CREATED WITHOUT THE TOKEN, SO A CANCEL REQUEST ENDS IT AS FAULTED WITH AN
      // OperationCanceledException INSIDE, WHICH THE LOOP BELOW TREATS AS A SILENT STOP.
      IdrsProgressWindow.Close();
      if ( t.Exception?.InnerExceptions != null && t.Exception.InnerExceptions.Count > 0 )
      {
        foreach ( var exceprion in t.Exception.InnerExceptions )
          if ( exceprion is OperationCanceledException )
            return;
      }

      // SHOWS THE FIRST INNER MESSAGE, SUCH AS THE LOCK ERROR, ON THE UI THREAD.
      if ( t.Exception != null )
        Application.Current.Dispatcher.Invoke( () => CMessageBox.Show( t.Exception.InnerException?.Message ?? t.Exception.Message ) );
    }, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnRanToCompletion |
       TaskContinuationOptions.NotOnCanceled );

    // START THE TASK.
    task.Start();
  }
}
