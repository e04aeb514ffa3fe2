using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CyvaTix;
using CyvaTixApi;
using IPSxCore;
using Xunit;

public class CyvaTixTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "cyvatix-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        SystemVariables.SetDataDir(null);
        if (Directory.Exists(root))
            Directory.Delete(root, true);
    }

    private class Importer : ProjectImporterBase
    {
        public static int Build(string zip, string name)
        {
            CompareProjectBuilds(zip, name, out var build);
            return build;
        }
    }

    /// <summary>An empty repository under the data folder, its user logged in on the local service.</summary>
    private ManagedProjectLocalService OpenRepository(string name)
    {
        SystemVariables.SetDataDir(Path.Combine(root, name));
        Assert.StartsWith(root, ProjectManager.LocalRepositoryPath);
        Directory.CreateDirectory(ProjectManager.LocalRepositoryPath);
        File.WriteAllText(Path.Combine(ProjectManager.LocalRepositoryPath, "users.ipmx"),
            "<Users><User guid=\"" + Guid.NewGuid() + "\" name=\"scan\" password=\"" + Crypto.HashPwd("secret") + "\"/></Users>");
        ManagedProjectServiceFacade.SetLocalService(true);
        var service = ManagedProjectServiceFacade.LocalService;
        service.ProjectManagerService.OpenLocalConfiguration();
        service.Init();
        Assert.NotNull(service.Login("scan", "secret"));
        return service;
    }

    /// <summary>Alpha (build 1) and Beta (build 2) registered in repository A and exported into one zip.</summary>
    private string ExportAlphaAndBeta()
    {
        OpenRepository("A");
        var managed = new[] { "Alpha", "Beta" }.Select((name, i) =>
        {
            var file = Path.Combine(SystemVariables.GetProjectDir(), name, "project.ipsx");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<Project version=\"8\" build=\"" + (i + 1) + "\" safe=\"true\" input=\"Folders\"><Name>" + name +
                                    "</Name><InputType name=\"Folders\" plugin=\"InputFile\" default=\"true\" /></Project>");
            return ManagedProjectServiceFacade.ExportToService(ProjectCollection.Instance.Load(file), null, null);
        }).ToList();
        // The progress window and the save dialog are WPF: the export starts behind them, and the
        // temporary zip goes where the dialog would say.
        var temp = (string)typeof(ProjectExporter).GetMethod("ExportProjects", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new ProjectExporter(managed), null);
        var zip = Path.Combine(root, "Projects.zip");
        FileIO.TryMove(temp, zip, true, true);
        return zip;
    }

    [Fact]
    public void ProjectsExportedIntoOneZipAreAllImportedAndRegistered()
    {
        var zip = ExportAlphaAndBeta();
        var service = OpenRepository("B");

        var imported = new ProjectImporter(service.GetManagedProjectTable()).ImportManagedProjects(zip, SystemVariables.GetProjectDir());

        Assert.Equal(new[] { "Alpha", "Beta" }, imported.Select(p => p.Name));
        Assert.Equal(new[] { "Alpha", "Beta" }, service.GetManagedProjectTable().Select(p => p.Name).OrderBy(n => n));
    }

    [Fact]
    public void ANameTakenByAFolderIsNumbered()
    {
        var zip = ExportAlphaAndBeta();
        var service = OpenRepository("B");
        Directory.CreateDirectory(Path.Combine(SystemVariables.GetProjectDir(), "Alpha"));

        var imported = new ProjectImporter(service.GetManagedProjectTable()).ImportManagedProjects(zip, SystemVariables.GetProjectDir());

        Assert.Equal(new[] { "Alpha1", "Beta" }, imported.Select(p => p.Name));
    }

    [Fact]
    public void BuildsAreComparedWithTheNamedProjectOfTheZip()
    {
        var zip = ExportAlphaAndBeta();

        Assert.Equal(1, Importer.Build(zip, "Alpha"));
        Assert.Equal(2, Importer.Build(zip, "Beta"));
    }
}
