namespace RenvaVel
{
    /// <summary>The button sets CMessageBox offers.</summary>
    public enum eMessageBoxButton
    {
        OK,
        OKCancel,
        YesNoCancel,
        YesNo,
        InstallCancel,
        Restart,
        RestartLater,
        OKRestart,
        Exit,
        Offline,
        Ok = OK,
        OkCancel = OKCancel,
    }

    /// <summary>The icons CMessageBox shows.</summary>
    public enum eMessageBoxImage
    {
        None,
        Error,
        Question,
        Exclamation,
        Information,
        Update,
        History,
        Video,
        Export,
        Hand = Error,
        Stop = Error,
        Warning = Exclamation,
    }

    /// <summary>The button the user pressed in CMessageBox.</summary>
    public enum eMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
        Restart,
        Ok = OK,
    }

    /// <summary>The button sets MessageBoxHTML offers.</summary>
    public enum MessageBoxHTMLButton
    {
        OK,
        OKCancel,
        YesNoCancel,
        YesNo,
        InstallCancel,
    }
}
