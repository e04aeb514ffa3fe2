using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.SharpZipLib.Zip;
using IPSxCore;
using IPSxCore.Cryptography;
using IPSxCore.Exceptions;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Copies the files its output type's format wrote in this export (in image mode the pages'
    /// images instead) into the folder of Filepath (an expression), each named by its output type's
    /// naming (Filename) with its extension, both taken with that file's document and image; at the
    /// end of the run, into one zip per document or per batch when its output type archives, with
    /// its checksum beside each file or in one list per batch; then writes the signal file when one
    /// is set. The files are gathered at each step, as the input hands on only the current image's.
    /// </summary>
    public class ConnectorCopyFile : Plugin
    {
        public override PluginFactory Factory
        {
            get { return ConnectorCopyFileFactory.Instance; }
        }

        public override IPluginContext Begin(Settings settings)
        {
            return new Context(settings);
        }

        public override void Run(IPluginContext context)
        {
            ((Context)context).Gather(true);
        }

        public override void End(IPluginContext context)
        {
            ((Context)context).Gather(false);
            ((Context)context).End();
        }

        internal class Context : IPluginContext
        {
            /// <summary>The choice the user made "for all" in the collision dialog.</summary>
            private CollisionHandling always = CollisionHandling.None;

            public Context(Settings settings)
                : base(settings)
            {
            }

            public List<string> Copied { get; } = new List<string>();

            // Each file gathered, with the path its document and image give it and the zip of its document (none: no archive).
            private readonly List<(string file, string target, string archive)> files = new List<(string, string, string)>();

            /// <summary>
            /// Keeps the files of its output type written since the last step (at a step, the images
            /// too: at the end the stream's image is no longer that type's).
            /// </summary>
            public void Gather(bool images)
            {
                var settings = (ConnectorCopyFileSettings)Settings;
                var variables = Stream.Global.Variables;
                var written = settings.ImageMode ? Enumerable.Empty<string>() : Stream.Global.OutputDocuments.Where(Stream.Global.IsForOutputType);
                if (images)
                    written = written.Concat(Stream.StepFiles(settings.ImageMode || settings.ArchiveImages));
                foreach (var file in written.Where(f => f != null && !files.Any(g => g.file == f)).ToList())
                {
                    string folder = Convert.ToString(settings.Filepath.Evaluate(variables, true));
                    string name = string.IsNullOrEmpty(settings.Filename?.Expression) ? Path.GetFileName(file) : Convert.ToString(settings.Filename.Evaluate(variables, true)) + Path.GetExtension(file);
                    files.Add((file, Path.Combine(folder, name), settings.Archive && !settings.ArchivePerBatch ? Path.Combine(folder, Stream.Global.Document?.Name + ".zip") : null));
                }
            }

            public void End()
            {
                var settings = (ConnectorCopyFileSettings)Settings;
                var variables = Stream.Global.Variables;
                string folder = Convert.ToString(settings.Filepath.Evaluate(variables, true));
                string batch = Path.Combine(folder, Convert.ToString(variables.TryGetValue("Batch.Name", out var name) ? name : null));
                foreach (var archive in files.GroupBy(f => settings.Archive && settings.ArchivePerBatch ? batch + ".zip" : f.archive))
                {
                    var made = archive.Key != null ? new[] { Zip(settings, archive.Key, archive.Select(f => (f.file, Path.GetFileName(f.target)))) } : archive.Select(f => Copy(settings, f.file, f.target));
                    foreach (var target in made.Where(t => t != null).ToList())
                    {
                        Copied.Add(target);
                        ChecksumHelper.WriteChecksum(settings.HashAlgorithm, target, settings.ChecksumPerBatch ? batch : null);
                    }
                }

                if (!string.IsNullOrEmpty(settings.Signal.Expression))
                {
                    string signal = Convert.ToString(settings.Signal.Evaluate(variables, true));
                    FileIO.PrepareWrite(signal, CopyFlags.CreateDirectory);
                    File.WriteAllText(signal, string.Empty);
                }
            }

            /// <summary>
            /// Writes the files under their names into a zip (with the archive's password when
            /// protected), copied to the path as a file is: the path it was copied to, null when skipped.
            /// </summary>
            private string Zip(ConnectorCopyFileSettings settings, string path, IEnumerable<(string file, string name)> entries)
            {
                string zip = Path.GetTempFileName();
                try
                {
                    using (var stream = new ZipOutputStream(File.Create(zip)) { Password = settings.ProtectArchive ? settings.ArchivePassword : null })
                    {
                        foreach (var entry in entries)
                        {
                            stream.PutNextEntry(new ZipEntry(entry.name) { DateTime = File.GetLastWriteTime(entry.file) });
                            using (var file = File.OpenRead(entry.file))
                                file.CopyTo(stream);
                        }
                    }
                    return Copy(settings, zip, path);
                }
                finally
                {
                    File.Delete(zip);
                }
            }

            /// <summary>The path the file was copied to, null when it was skipped.</summary>
            private string Copy(ConnectorCopyFileSettings settings, string source, string target)
            {
                FileIO.PrepareWrite(target, CopyFlags.CreateDirectory);
                if (!File.Exists(target))
                {
                    File.Copy(source, target);
                    return target;
                }

                CollisionHandling handling = always;
                if (handling == CollisionHandling.None)
                {
                    if (settings.OverwriteExistingFiles)
                        handling = CollisionHandling.Overwrite;
                    else if (settings.AppendExistingFiles)
                        handling = CollisionHandling.Append;
                    else if (settings.AutomaticFileRename)
                        handling = CollisionHandling.AutoRename;
                    else if (settings.ShowSaveAsDialog && System.Windows.Application.Current != null)
                        handling = CollisionControl.ShowDialog(source, target);
                    else
                        handling = CollisionHandling.Stop;
                }

                switch (handling)
                {
                    case CollisionHandling.OverwriteAlways:
                    case CollisionHandling.AppendAlways:
                    case CollisionHandling.AutoRenameAlways:
                    case CollisionHandling.SaveAsAlways:
                    case CollisionHandling.Skip:
                        always = handling;
                        break;
                }

                switch (handling)
                {
                    case CollisionHandling.Overwrite:
                    case CollisionHandling.OverwriteAlways:
                        File.Copy(source, target, true);
                        return target;
                    case CollisionHandling.Append:
                    case CollisionHandling.AppendAlways:
                        // Only plain text outputs are joined byte for byte.
                        if (settings.FormatId != "csv" && settings.FormatId != "txt")
                            throw new UserException("Cannot append to '{0}'", target);
                        File.AppendAllText(target, File.ReadAllText(source));
                        return target;
                    case CollisionHandling.AutoRename:
                    case CollisionHandling.AutoRenameAlways:
                    case CollisionHandling.SaveAs:
                    case CollisionHandling.SaveAsAlways:
                        string renamed = target;
                        for (int n = 1; File.Exists(renamed); n++)
                            renamed = Path.Combine(Path.GetDirectoryName(target), Path.GetFileNameWithoutExtension(target) + settings.Delimiter + n + Path.GetExtension(target));
                        File.Copy(source, renamed);
                        return renamed;
                    case CollisionHandling.Skip:
                        return null;
                    default:
                        throw new UserException("File exists '{0}'", target);
                }
            }
        }
    }

    /// <summary>The copy-file connector's editor: the target folder expression and the collision rule.</summary>
    public class ConnectorCopyFileControl : EditableControl
    {
        private readonly ConnectorCopyFileSettings settings;
        private readonly TextBox filepath = new TextBox();
        private readonly RadioButton overwrite = new RadioButton { Content = Babl.GetString("OverwriteExistingFiles") };
        private readonly RadioButton append = new RadioButton { Content = Babl.GetString("AppendExistingFiles") };
        private readonly RadioButton rename = new RadioButton { Content = Babl.GetString("AutomaticFileRename") };
        private readonly RadioButton ask = new RadioButton { Content = Babl.GetString("ShowSaveAsDialog") };

        public ConnectorCopyFileControl(ConnectorCopyFileSettings settings)
        {
            this.settings = settings;
            var panel = new StackPanel { Margin = new Thickness(6) };
            panel.Children.Add(new Label { Content = Babl.GetString("Path") });
            foreach (UIElement element in new UIElement[] { filepath, overwrite, append, rename, ask })
                panel.Children.Add(element);
            Content = panel;
        }

        public override void BeginEdit()
        {
            filepath.Text = settings.Filepath.Expression;
            overwrite.IsChecked = settings.OverwriteExistingFiles;
            append.IsEnabled = settings.CanAppendExistingFile;
            append.IsChecked = settings.AppendExistingFiles;
            rename.IsChecked = settings.AutomaticFileRename;
            ask.IsChecked = settings.ShowSaveAsDialog;
        }

        public override void EndEdit()
        {
            settings.Filepath = new IPSxCore.Expression.StringExpression(filepath.Text);
            settings.OverwriteExistingFiles = overwrite.IsChecked == true;
            settings.AppendExistingFiles = append.IsChecked == true;
            settings.AutomaticFileRename = rename.IsChecked == true;
            settings.ShowSaveAsDialog = ask.IsChecked == true;
        }
    }
}
