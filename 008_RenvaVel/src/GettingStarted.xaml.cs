/*
 * Code-behind for a panel of nine video buttons whose captions and links come from the
 * UserSettings string table; the constructor makes itself the DataContext, loads the XAML, then
 * fills each button and text pair, and a click opens the stored link with Process.Start.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using IPSx.Api;
using IPSxCore;

namespace RenvaVel
{
	public partial class GettingStarted : UserControl
	{
		public bool DontShowThisAgain { get; set; }

		public GettingStarted()
		{
			DontShowThisAgain = false;

			DataContext = this;

			// Must run before the UpdateControl calls, since it creates the grdVideo and Video
			// fields they use.
			InitializeComponent();

			UpdateControl(grdVideo0, Video0, "video0");
			UpdateControl(grdVideo1, Video1, "video1");
			UpdateControl(grdVideo2, Video2, "video2");
			UpdateControl(grdVideo3, Video3, "video3");
			UpdateControl(grdVideo4, Video4, "video4");
			UpdateControl(grdVideo5, Video5, "video5");
			UpdateControl(grdVideo6, Video6, "video6");
			UpdateControl(grdVideo7, Video7, "video7");
			UpdateControl(grdVideo8, Video8, "video8");
		}


		private static void UpdateControl(Button button, TextBlock textBlock, string key)
		{
			string url = null;
			if (UserSettings.Current.Strings.ContainsKey(key + ".url"))
				url = UserSettings.Current.Strings[key + ".url"];
			// The Tag holds the link for GrdVideo_OnClick, and null there makes the click do
			// nothing.
			button.Tag = url;
				
			bool hasUrl = !string.IsNullOrEmpty(url);
			Helper.SetVisibility(hasUrl,button);
			
			string text = key;
			if (UserSettings.Current.Strings.ContainsKey(key))
				text = UserSettings.Current.Strings[key];
			
			// A culture key overrides the plain one: for "video0" under a German interface,
			// "video0.de" beats "video0", which beats the bare key text.
			key = key + "." + IPSxGlobal.Instance.InterfaceCulture.TwoLetterISOLanguageName;
			if (UserSettings.Current.Strings.ContainsKey(key))
				text = UserSettings.Current.Strings[key];
			textBlock.Text = text;
		}

		private void GrdVideo_OnClick(object sender, RoutedEventArgs e)
		{
			string url = (sender as Button)?.Tag as string;
			if (url == null)
				return;
			Process.Start(url);
		}
	}
}
