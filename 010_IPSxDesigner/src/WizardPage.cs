/*
 * Wraps a wizard page control with a title and description and forwards wizard steps to it. The
 * text is given directly or looked up in localized resources keyed by a babl string. Every
 * forwarding method treats a missing control as success: the boolean checks return true and the
 * actions do nothing.
 */
using System.Windows.Threading;
using RenvaVel;
using IPSxCore;

namespace IPSxDesigner;

public class WizardPage
{
    private readonly string _babl;
    private readonly string _title;
    private readonly string _description;

    public WizardPageControl Control { get; }

    public string Name { get; set; } = null;

    public string Title
    {
        // With the babl constructor, the title uses the key babl plus "Title" and the description
        // uses babl itself; e.g. key X looks up XTitle.
        get { return _title ?? GetString(_babl + nameof(Title)); }
    }

    public string Description
    {
        get { return _description ?? GetString(_babl); }
    }

    private static string GetString(string babl)
    {
        // The lookup's success flag is ignored, and the out value is returned as is.
        WPFLocalizeExtension.Engine.Babl.TryGetString(babl, out var resource);
        return resource;
    }

    public bool IsSelected { get; set; } = false;

    public WizardPage(WizardPageControl control, string babl)
    {
        _babl = babl;
        Control = control;
    }

    public WizardPage(WizardPageControl control, string description, string title)
    {
        _title = title;
        _description = description;
        Control = control;
    }

    public bool Load(Dispatcher dispatcher, out string error)
    {
        // The error is cleared first, so it is null whenever there is no control.
        error = null;
        return Control == null || Control.Load(dispatcher, out error);
    }

    public bool Save(Dispatcher dispatcher, out string error)
    {
        error = null;
        return Control == null || Control.Save(dispatcher, out error);
    }

    public void Cancel()
    {
        if (Control != null)
        {
            Control.Cancel();
        }
    }

    public bool Next()
    {
        return Control == null || Control.Next();
    }

    public bool CanNext()
    {
        return Control == null || Control.CanNext();
    }

    public bool CanFinish()
    {
        return Control == null || Control.CanFinish();
    }

    public bool IsValid()
    {
        return Control == null || Control.IsValid();
    }

    public void Validate()
    {
        if (Control != null)
        {
            // Any result from the control's Validate is not passed on; use IsValid for a yes/no
            // check.
            Control.Validate();
        }
    }

    public void SetFocus()
    {
        if (Control != null)
        {
            Control.SetFocus();
        }
    }
}
