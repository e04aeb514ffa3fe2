/*
 * Edits the authorized group and execution mode of a shared project's activities through working
 * copies. The constructor resets authorized groups on the configuration, builds one Activity copy
 * per project activity and binds the list to those copies. EndEdit copies the values back by
 * index. It then locks the project through the local service, touches it, saves it and unlocks it.
 * If there is no local service or the lock fails, it shows an error after the values have already
 * been copied back.
 */
using System.Windows;
using System.Windows.Input;
using IPSxCore;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;
using Commands = RenvaVel.Commands;
using CMessageBox = RenvaVel.CMessageBox;
using eMessageBoxButton = RenvaVel.eMessageBoxButton;
using eMessageBoxImage = RenvaVel.eMessageBoxImage;
using eMessageBoxResult = RenvaVel.eMessageBoxResult;
using Utilities = RenvaVel.Utilities;

namespace IPSxManager
{
    public partial class SharedProjectViewCustom : RenvaVel.EditableControl
    {
        #region Fields

        /// <summary>
        /// These working copies are filled in the same order as the project's Activities, so index
        /// i of each list refers to the same activity.
        /// </summary>
        private readonly ActivityCollection? _activitiesEdit;

        private readonly ManagedProject? _sharedProject;

        #endregion Fields

        #region Constructors

        public SharedProjectViewCustom( CyvaTixApi.ManagedProject sharedProject )
        {
            this.InitializeComponent();
            this._sharedProject = sharedProject;

            if ( ProjectManagerHelper.Configuration != null )
			{
				ProjectManagerHelper.Configuration.ResetAuthorizedGroups();
			}

			this._activitiesEdit = new ActivityCollection();
            foreach ( var activity in sharedProject.Activities )
			{
				// Edits made on these copies leave the project unchanged until EndEdit.
				this._activitiesEdit.Add( new Activity( null, activity ) );
			}

			this.ActivityList.ItemsSource = this._activitiesEdit;

            this.DataContext = sharedProject;
		}

		#endregion Constructors

		#region Overrides

		public override void BeginEdit()
		{
		}

		public override void EndEdit()
		{
			if ( this._sharedProject == null )
			{
				return;
			}

			if ( this._activitiesEdit == null )
			{
				return;
			}

			// The loop runs over the project's count and indexes the working copies with the same
			// index.
			for ( int i = 0; i < this._sharedProject.Activities.Count; ++i )
			{
				ActivityEx.AssignTo( this._sharedProject.Activities[i], this._activitiesEdit[i].AuthorizedGroup );
				this._sharedProject.Activities[i].ExecutionMode = this._activitiesEdit[i].ExecutionMode;
            }

			IManagedProjectService? service = ManagedProjectServiceFacade.LocalService;
			if ( service == null )
			{
                CMessageBox.Show( Babl.GetString( "CurrentServiceError" ), Babl.GetString( "Error" ), eMessageBoxButton.OK, eMessageBoxImage.Error );
                return;
			}

			// The project is saved only after this lock succeeds. A failed lock reports the
			// project name.
			if ( !service.TryLockSharedProject( this._sharedProject, true ) )
			{
                CMessageBox.Show( string.Format(Babl.GetString( "SharedProjectLockedError" ), this._sharedProject.Name), Babl.GetString( "Error" ), eMessageBoxButton.OK, eMessageBoxImage.Error );
                return;
			}

			var projectManager = ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration;
            this._sharedProject.Touch();
			projectManager.SaveSharedProject( this._sharedProject );

			service.TryUnlockSharedProject( this._sharedProject );
		}

		public override void CancelEdit()
		{
		}

		#endregion Overrides
	}
}
