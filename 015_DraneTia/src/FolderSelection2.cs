/*
 * Wizard page for browsing the connector's folder tree to choose a target folder, plus an
 * expression for a relative path below it. Load connects through Initialize on the UI thread,
 * which builds a Breadcrumb that starts at Settings.FolderId. The Breadcrumb holds the trail from
 * the root to the current node and, in Nodes, the children of that node. Selecting a node in the
 * list or through SelectNodeCommand moves the trail, and Validate then writes the node's Id and
 * path to Settings.FolderId and Settings.Folder. The page counts as valid only with settings and a
 * current node whose Node is Selectable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using RenvaVel;
using IPSxCore.Expression;
using IPSxDesigner;
using CyvaTixApi;
using IPSxCore;
using DrareNo;
using DrareNo.Api;
using WPFLocalizeExtension.Engine;
using Node = DrareNo.Node;
using DependencyProperty = System.Windows.DependencyProperty;
using UserControl = System.Windows.Controls.UserControl;


namespace DraneTia {
	public partial class FolderSelection2 : WizardPageControl
	{
		public DocumentDefinition DocumentDefinition
		{
			get { return GetValue(DocumentDefinitionProperty) as DocumentDefinition; }
			// The extra steps below run only when the property is set through this wrapper; WPF
			// bindings and styles call SetValue directly. Assigning a definition loads its
			// IndexingType.Naming into the folder expression.
			set
			{
				SetValue(DocumentDefinitionProperty, value);

				if (value == null)
					return;

				if (Project.Current != null)
				{
					var samples = new ObservableCollection<ExpressionSample>();
					ExpressionControlEx.AddZones(ref samples);
					ExpressionControlEx.AddPageTypes(ref samples);
				}

				FolderExpression.Expression = value.IndexingType.Naming;
				FolderExpression.WizardObject = value;
			}
		}
		public override string GetDescription()
		{
			return Babl.GetString("SelectFolder");
		}

		public ConnectorDrareNoSettings Settings { get; set; }

		public static readonly DependencyProperty DocumentDefinitionProperty = DependencyProperty.Register("DocumentDefinition", typeof(DocumentDefinition), typeof(FolderSelection2));


		public ICommand SelectNodeCommand { get; set; }

		public FolderSelection2()
		{
			DataContext = this;
			InitializeComponent();

			SelectNodeCommand = new RelayCommand<NodeViewModel>(OnSelect, CanSelect);
			// NodeViewModel.Icons is static and shared by every page, so a key is added only if
			// the resource was found and the key is missing.
			var img = FindResource("Root16x16") as BitmapImage;
			if (img != null && !NodeViewModel.Icons.ContainsKey("Root"))
				NodeViewModel.Icons.Add("Root", img);

			img = FindResource("FolderOpened16x16") as BitmapImage;
			if (img != null && !NodeViewModel.Icons.ContainsKey("Opened"))
				NodeViewModel.Icons.Add("Opened", img);

			img = FindResource("FolderClosed16x16") as BitmapImage;
			if (img != null && !NodeViewModel.Icons.ContainsKey("Closed"))
				NodeViewModel.Icons.Add("Closed", img);

			if (Settings != null)
				FolderExpression.Expression = Settings.RelativePath;

			FolderExpression.ExpressionChanged += ExpressionChanged;

		}

		public FolderSelection2(ConnectorDrareNoSettings settings) : this() {
			Settings = settings;
		}

		private Breadcrumb _breadcrumb;
		private ExpressionBase _relativePath;

		public Breadcrumb Breadcrumb
		{
			get { return _breadcrumb; }
			set
			{
				_breadcrumb = value;
				OnPropertyChanged("Breadcrumb");
			}
		}
		public ExpressionBase RelativePath
		{
			// Reading the property before any assignment creates and keeps an empty
			// StringExpression.
			get { return _relativePath ?? (_relativePath = new StringExpression() { Expression = string.Empty }); }
			set
			{
				_relativePath = value; 
				OnPropertyChanged("RelativePath");
			}
		}

		private void ExpressionChanged(object sender, EventArgs e)
		{
			// The edited expression is copied to RelativePath only once Settings is assigned.
			if (Settings == null)
				return;
			RelativePath = FolderExpression.Expression;
		}

		/// <summary>
		/// Validate runs right after the move, so the settings hold the folder the user last went
		/// to.
		/// </summary>
		private void Select(NodeViewModel node)
		{
			Breadcrumb.Select(node);
			Validate();
		}

		public void Initialize()
		{
			// The credentials, login and database go into the connector configuration before
			// connecting, and Connect is called only when not yet connected. If it is still not
			// connected, the page stops here without a Breadcrumb, so IsValid and CanNext stay
			// false.
			Settings.SetConfigParameter("username", Settings.Username);
			Settings.SetConfigParameter("password", Settings.Password);

			if (!string.IsNullOrEmpty(Settings.Login))
				Settings.SetConfigParameter("oauthUser", Settings.Login);

			if (Settings.Database != null)
				Settings.SetConfigParameter("database", Settings.Database.Id);

			if (!Settings.Connected)
				Settings.Connect();

			if (!Settings.Connected)
				return;

			// The Breadcrumb is rebuilt on each load from the stored FolderId, so the page reopens
			// at the last saved folder.
			Breadcrumb = new Breadcrumb(Settings);

			FolderExpression.Samples = null; // clear samples on folder expression
			FolderExpression.Samples = FolderExpression.Samples.AddExpressions(false, true, true, false, false);
			FolderExpression.DefaultValue = "";

			if (Settings.RelativePath != null)
				// prefill folder expression with value from settings
				FolderExpression.Expression = Settings.RelativePath;


		}

		public override bool Load(Dispatcher dispatcher, out string error)
		{
			error = null;

			// Checks the page's own Dispatcher, not the dispatcher argument; from another thread
			// Initialize is sent to the UI thread because it creates UI-bound state. The load
			// result is whether the connection is up.
			if (!Dispatcher.CheckAccess())
			{
				Dispatcher.Invoke(Initialize);
				return Settings.Connected;

			}
			Initialize();
			return Settings.Connected;

		}

		public override bool CanNext()
		{
			if (Settings == null || Breadcrumb?.Node?.Node == null)
				return false;
			if (!Breadcrumb.Node.Node.Selectable)
				return false;
			return true;
		}

		public override bool CanFinish()
		{
			if (Settings == null || Breadcrumb?.Node?.Node == null)
				return false;
			if (!Breadcrumb.Node.Node.Selectable)
				return false;
			return true;
		}

		/// <summary>
		/// Same rule as CanNext and CanFinish. Select does not check Selectable, so the user can
		/// browse into a node that is not Selectable but cannot choose it.
		/// </summary>
		public override bool IsValid()
		{
			if (Settings == null || Breadcrumb?.Node?.Node == null)
				return false;
			
			if (!Breadcrumb.Node.Node.Selectable)
				return false;
			return true;
		}

		public override bool Validate()
		{
			if (Settings != null) {

				if (Breadcrumb?.Node?.Node != null && Breadcrumb.Node.Node.Selectable)
				{
					var folderId = Breadcrumb?.Node != null ? Breadcrumb.Node.Id : "";

					//value on which the actual configuration relies
					var path = Breadcrumb != null ? Breadcrumb.Path : "";

					Settings.FolderId = folderId;
					Settings.Folder = path;

					return true;
				}
			}
			return false;
		}

		public override void BeginEdit()
		{

		}

		public override void EndEdit()
		{
			// Ending the edit commits the current node to the settings again.
			Validate();
		}

		public override void CancelEdit()
		{

		}

		private bool CanSelect(NodeViewModel node)
		{
			// Selection commands are enabled only after the control is loaded.
			return IsLoaded;
		}

		private void OnSelect(NodeViewModel node)
		{
			Select(node);
		}


		private void CtlNodes_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var node = ctlNodes.SelectedItem as NodeViewModel;
			if (node != null)
			{
				Select(node);
			}
		}
	}

	/// <summary>
	/// Ordered trail of nodes from the root at index 0 to the current node, which is also kept in
	/// Node; Nodes lists the children of the current node.
	/// </summary>
	public class Breadcrumb : ObservableCollection<NodeViewModel>
	{
		public ObservableCollection<NodeViewModel> Nodes { get; }

		/// <summary>
		/// Joins the names of non-root nodes, skipping empty ids and the ids "root" and "sroot": a
		/// trail Root, Docs, Invoices gives "/Docs/Invoices", and a trail with only the root gives
		/// an empty string.
		/// </summary>
		public string Path {
			get {
				var path = new StringBuilder();
				foreach (var node in this) {
					if (!node.Node.IsRoot && !string.IsNullOrEmpty(node.Id) && node.Id != "root" && node.Id !="sroot")
						path.Append("/" + node.Name);
				}
				return path.ToString();
			}
		}

		public NodeViewModel Node { get; private set; }

		private readonly Config _config;
		private readonly ConnectorDrareNoSettings _settings;
		public Breadcrumb(ConnectorDrareNoSettings settings)
		{
			_settings = settings;
			_config = _settings.Config;

			// A null or empty FolderId is passed to GetNode as an empty id.
			var id = string.IsNullOrEmpty(_settings.FolderId) ? "" : _settings.FolderId;
			Node pathNode = _config.GetNode(id);

			// If the stored id finds no node, the constructor stops here and the trail stays
			// empty.
			if (pathNode == null)
				return;


			NodeViewModel nodeModel = Node = new NodeViewModel(pathNode, _settings);
			Insert(0, nodeModel);

			// Parents are fetched through ParentId and inserted at the front until a node reports
			// IsRoot, so the root ends up first.
			while (!nodeModel.Node.IsRoot)
			{
				NodeViewModel parent = new NodeViewModel(_config.GetNode(nodeModel.Node.ParentId), _settings);
				Insert(0, parent);
				nodeModel = parent;
			}

			var children = _config.GetNodes(id);
			Nodes = new ObservableCollection<NodeViewModel>();
			foreach (var childNode in children)
				Nodes.Add(new NodeViewModel(childNode, _settings));

		}

		public void Select(NodeViewModel node)
		{
			// A node already in the trail, matched by Id, cuts the trail back to it: with Root, A,
			// B, selecting A removes B. Any other node is added at the end.
			if (this.Any(n => n.Id == node.Id))
			{
				// automatically remove all following nodes
				List<NodeViewModel> removing = new List<NodeViewModel>();
				for (var index = IndexOf(node) + 1; index < Count; index++)
					removing.Add(this[index]);

				foreach (var n in removing)
					Remove(n);
			}
			else
			{
				Add(node);
			}

			// The selected node becomes current, and Nodes is refilled with its children from the
			// configuration.
			var children = _config.GetNodes(node.Id);
			Node = node;
			Nodes.Clear();
			foreach (var childNode in children)
				Nodes.Add(new NodeViewModel(childNode, _settings));
		}
	}

}
