using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using IPSxCore.Exceptions;
using RenvaVel;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>
    /// Copies the files its output type wrote in this export into the folder of Filepath (an
    /// expression), at the end of the run, then writes the signal file when one is set. The
    /// files are gathered at each step, as the input hands on only the current image's.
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
            ((Context)context).Gather();
        }

        public override void End(IPluginContext context)
        {
            ((Context)context).Gather();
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

            private readonly List<string> documents = new List<string>();
            private readonly List<string> images = new List<string>();

            /// <summary>Keeps the files of its output type written since the last step.</summary>
            public void Gather()
            {
                documents.AddRange(Stream.Global.OutputDocuments.Except(documents).Where(Stream.Global.IsForOutputType).ToList());
                images.AddRange(Stream.Global.OutputImages.Except(images).Where(Stream.Global.IsForOutputType).ToList());
            }

            public void End()
            {
                var settings = (ConnectorCopyFileSettings)Settings;
                var variables = Stream.Global.Variables;
                string folder = Convert.ToString(settings.Filepath.Evaluate(variables, true));
                IEnumerable<string> files = documents;
                if (settings.ImageMode || settings.ArchiveImages)
                    files = files.Concat(images);
                foreach (var file in files.ToList())
                {
                    string target = Copy(settings, file, Path.Combine(folder, Path.GetFileName(file)));
                    if (target != null)
                        Copied.Add(target);
                }

                if (!string.IsNullOrEmpty(settings.Signal.Expression))
                {
                    string signal = Convert.ToString(settings.Signal.Evaluate(variables, true));
                    FileIO.PrepareWrite(signal, CopyFlags.CreateDirectory);
                    File.WriteAllText(signal, string.Empty);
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
