/*
 * A WPF list editor for a FieldDescriptorCollection. It binds to itself and wires the create,
 * move-up and move-down commands. Mouse-down records a start point and a flag, mouse-move starts a
 * drag once the system minimum distance is passed, and drop reinserts the dragged field before the
 * item under the cursor or at the end. Move up and down shift every selected field by one place
 * and then reselect them. Double-click either edits the field in a dialog or selects it in the
 * designer, depending on the collection's parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using System.Windows.Input;
using RenvaVel;
using System.Windows.Media;
using CyvaTixApi;

namespace IPSxDesigner
{
  /// <summary>
  /// Interaction logic for FieldDescriptorCollectionControl.xaml
  /// </summary>
  public partial class FieldDescriptorCollectionControl : EditableControl, INotifyPropertyChanged
  {
    private FieldDescriptorCollection _fields;
    private Point _start;
    private bool _down = false;

    public FieldDescriptorCollectionControl()
    {
      InitializeComponent();
      // XAML bindings resolve against this control, so they see Fields and the PropertyChanged it
      // raises.
      DataContext = this;
      // Publishes lstFields through the static CurrentListView as soon as the control is built.
      BeginEdit();

      CommandBindings.Add(new CommandBinding(Commands.CreateDesignerField.Command, Add_Click));
      CommandBindings.Add(new CommandBinding(Commands.MoveDownDesignerField.Command, MoveDown_OnClick));
      CommandBindings.Add(new CommandBinding(Commands.MoveUpDesignerField.Command, MoveUp_OnClick));
    }

    public override void BeginEdit()
    {
      CurrentListView = lstFields;
    }

    public FieldDescriptorCollection Fields
    {
      get { return _fields; }
      set
      {
        _fields = value;
        OnPropertyChanged(nameof(Fields));
      }
    }

    /// <summary>
    /// Static, so it is shared by all instances and holds the list of whichever control last ran
    /// BeginEdit.
    /// </summary>
    public static ListView CurrentListView { get; private set; }

    private void Add_Click(object sender, RoutedEventArgs e)
    {
      // The new descriptor is not kept here; the collection is handed to its constructor.
      new FieldDescriptor(Fields.GetDefaultName(), Fields);
      if (Project.Current != null)
        CyvaTixApi.Project.Current.Refactor();
    }

    private void lstFields_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _start = e.GetPosition(null);
      // MouseMove checks this flag, so a drag starts only if the press began inside the list.
      _down = true;
    }

    private void lstFields_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      _down = false;
    }

    private void lstFields_MouseMove(object sender, MouseEventArgs e)
    {
      // get the current mouse position
      Point mousePos = e.GetPosition(null);
      Vector diff = _start - mousePos;
      if (e.LeftButton == MouseButtonState.Pressed && _down)
      {
        // check if the mouse moved at least the min distance x/y
        if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance 
          || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
        {
          // retrieve the field
          var control = lstFields.SelectedItem as FieldDescriptor;

          if(control == null) return;
          // The payload holds a WeakReference, which does not keep the field alive during the
          // drag; Drop checks IsAlive before using it.
          var data = new DataObject("field", new WeakReference(control));
          DragDrop.DoDragDrop(e.OriginalSource as DependencyObject, data, DragDropEffects.Move);
        }
      }
    }

    private void lstFields_DragEnter(object sender, DragEventArgs e)
    {
      if (!e.Data.GetDataPresent("field"))
      {
        e.Effects = DragDropEffects.None;
      }
    }

    private void lstFields_Drop(object sender, DragEventArgs e)
    {
      _down = false;
      if (!e.Data.GetDataPresent("field")) return;

      var data = e.Data.GetData("field") as WeakReference;

      if (data == null || !data.IsAlive) return;

      var sourceField = data.Target as FieldDescriptor;
      if (sourceField == null) return;

      var targetElement = lstFields.InputHitTest(e.GetPosition(lstFields)) as UIElement;
      if (targetElement == null) return;

      // find out if we are over a listbox item
      var targetItem = FindAncestor<ListViewItem>(targetElement);
      
      // if not I'm in the listbox render area
      if (targetItem == null)
      {
        // A drop on empty list area moves the field to the end.
        Fields.Remove(sourceField);
        Fields.Add(sourceField);
        return;
      }

      var targetField = targetItem.DataContext as FieldDescriptor;
      if (targetField == null || targetField == sourceField) return;

      // move the items
      Fields.Remove(sourceField);
      // The target's index is read after the removal, so the field lands directly before the
      // target. For example, in [A,B,C,D] dropping A on C removes A, finds C at 1 and gives
      // [B,A,C,D].
      Fields.Insert(Fields.IndexOf(targetField), sourceField);
    }

    private static T FindAncestor<T>(DependencyObject current)
      where T : DependencyObject
    {
      // Checks the starting element itself first and returns null at the visual root; the caller
      // must pass a non-null element.
      do
      {
        if (current is T)
        {
          return (T)current;
        }
        current = VisualTreeHelper.GetParent(current);
      } while (current != null);
      return null;
    }

    /// <summary>
    /// An insertion sort keyed on each field's current index in Fields, reversed when descending.
    /// </summary>
    private FieldDescriptor[] Sort(IEnumerable<FieldDescriptor> fields, bool ascending)
    {
      var result = new List<FieldDescriptor>();

      foreach (var field in fields)
      {
        var inserted = false;

        for (var i = 0; i < result.Count; i++)
          if (Fields.IndexOf(result[i]) > Fields.IndexOf(field))
          {
            result.Insert(i, field);
            inserted = true;
            break;
          }

        if (!inserted)
          result.Add(field);
      }

      if (!ascending)
        result.Reverse();

      return result.ToArray();
    }

    private void Move(int delta)
    {
      // Moving up handles the topmost field first, and moving down the bottom one first. With B
      // and C selected in [A,B,C,D], moving down handles C to give [A,B,D,C] and then B to give
      // [A,D,B,C]. Handling B first would give [A,C,B,D] and then undo it back to [A,B,C,D].
      var fields = Sort(lstFields.SelectedItems.OfType<FieldDescriptor>().ToArray(), delta < 0);
      foreach (var field in fields)
      {
        var i = Fields.IndexOf(field);
        if (i != -1)
        {
          // A field that would leave the list stays where it is, while the other selected fields
          // still move.
          if (i + delta > -1
              && i + delta < Fields.Count)
          {
            Fields.RemoveAt(i);
            Fields.Insert(i + delta, field);
          }
        }
      }

      // Reselect the moved fields so the selection follows them.
      lstFields.SelectedItems.Clear();
      foreach (var field in fields)
        lstFields.SelectedItems.Add(field);
    }

    private void MoveUp_OnClick(object sender, RoutedEventArgs e)
    {
      Move(-1);
    }

    private void MoveDown_OnClick(object sender, RoutedEventArgs e)
    {
      Move(1);
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    protected void OnAllPropertyChanged()
    {
      // A null property name tells bindings that every property changed.
      OnPropertyChanged(null);
    }
    #endregion

    private void lstFields_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      var fd = lstFields.SelectedItem as FieldDescriptor;
      if (fd == null) return;
      // Fields of batch and document definitions open the edit dialog; fields of any other parent
      // are selected in the designer.
      if (Fields.Parent is BatchFieldsDefinition || Fields.Parent is DocumentFieldsDefinition)
        FieldDialog.Edit(fd, false, null);
      else
        DesignerHelper.SelectItem(fd);
    }
  }
}
