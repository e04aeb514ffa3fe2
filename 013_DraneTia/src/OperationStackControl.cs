using System;
using System.Windows.Controls;

namespace DraneTia
{
    /// <summary>The rows (OperationStackElement) of an image-processing stack; ImageChanged when a step changes the image.</summary>
    public class OperationStackControl : UserControl
    {
        private readonly StackPanel elements = new StackPanel();
        private OperationStackSettings settings;

        public OperationStackControl()
        {
            Content = new ScrollViewer { Content = elements, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        public event EventHandler ImageChanged;

        public OperationStackSettings Settings
        {
            get => settings;
            set
            {
                if (settings != null)
                    settings.Stack.Elements.CollectionChanged -= OnStackChanged;
                settings = value;
                if (settings != null)
                    settings.Stack.Elements.CollectionChanged += OnStackChanged;
                Update();
            }
        }

        /// <summary>The steps' conditions are offered with them (this stack shows none; the window turns them off).</summary>
        public bool ShowCondition { get; set; }

        /// <summary>The stack emptied once its steps were applied.</summary>
        public void Reset() => settings?.Stack.Elements.Clear();

        private void OnStackChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Update();
            ImageChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Update()
        {
            elements.Children.Clear();
            if (settings == null)
                return;
            foreach (var element in settings.Stack.Elements)
            {
                var row = new OperationStackElement { Element = element };
                row.ElementChanged += (s, e) => ImageChanged?.Invoke(this, EventArgs.Empty);
                elements.Children.Add(row);
                row.Update();
            }
        }
    }
}
