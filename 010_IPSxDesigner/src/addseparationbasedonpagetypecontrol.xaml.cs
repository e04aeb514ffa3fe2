/*
 * Wizard page that separates on page type: the user picks a page definition, and Validate writes a
 * Page.Type equality condition into the wizard. When the separator is to be deleted, it also
 * creates Delete plugin settings that use the same expression and gives them the current batch or
 * document operations as Parent.
 */
using System.Collections.Generic;

using CyvaTixApi;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
	/// <summary>
	/// Interaction logic for AddSeparationBasedOnPageTypeControl.xaml
	/// </summary>
	public partial class AddSeparationBasedOnPageTypeControl : RenvaVel.WizardPageControl
	{
		List<PageDefinition> pages = null;
		public List<PageDefinition> Pages
		{
			get
			{
				// The list is filled once through GetPages; without a project an empty list is
				// cached and is not reloaded later.
				if (pages == null)
				{
					pages = new List<PageDefinition>();
					if (Project.Current != null)
						Project.Current.GetPages(ref pages);
				}

				return pages;
			}
		}

		WizardControl wizard;
		bool deleteSeparator;

		public AddSeparationBasedOnPageTypeControl(WizardControl wizard, bool deleteSeparator)
		{
			this.wizard = wizard;
			this.deleteSeparator = deleteSeparator;
			this.DataContext = this;
			InitializeComponent();

			if (this.Pages.Count > 0)
				lstPages.SelectedIndex = 0;
		}

		private void listViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
		{
			if (wizard != null)
				wizard.OnNext();
		}

		public override bool IsValid()
		{
			if (Project.Current == null)
				return false;

			if (lstPages.SelectedItem != null)
				return true;

			return false;
		}

		public override bool Validate()
		{
			if (Project.Current == null)
				return false;

			PageDefinition pd = lstPages.SelectedItem as PageDefinition;
			// Nothing is written unless a page is selected and the project defines a Page.Type
			// variable, yet true is returned either way once a project exists.
			if (pd != null && Project.Current.FindVariable("Page.Type") != null)
			{
				wizard.Condition = new IPSxCore.Expression.BooleanExpression();
				// Compares against the display name, for example Page.Type == "Cover".
				wizard.Condition.Expression = "Page.Type == \"" + pd.DisplayName + "\"";

				if (deleteSeparator)
				{
					// The page option is passed as the string "true", and Parent is chosen by the
					// wizard flow.
					var delete = IPSxCore.PluginManager.GetFactory("Delete").CreateSettings();
					delete.SetOption("expression", wizard.Condition.Expression);
					delete.SetOption("page", "true");
					if (wizard.Flow == WizardFlow.addBatchType)
						delete.Parent = wizard.BatchDefinition.Operations;

					if (wizard.Flow == WizardFlow.addDocumentType)
						delete.Parent = wizard.DocumentDefinition.Operations;
				}

				wizard.ExpressionBase.Expression = wizard.Condition.Expression;
			}

			return true;
		}
	}
}
