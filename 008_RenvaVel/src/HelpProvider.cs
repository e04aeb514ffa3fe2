/*
 * Attached TopicId and HelpString properties tag XAML elements with help topics. Lookups either
 * walk up from an element to the nearest tagged ancestor of chosen types, or search down through
 * visible logical children. Show opens SystemVariables.HelpFile through Windows Forms Help.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using IPSxCore;
using Form = System.Windows.Forms.Form;
using Help = System.Windows.Forms.Help;
using HelpNavigator = System.Windows.Forms.HelpNavigator;

namespace RenvaVel
{
	/// <summary>
	/// This provides basic wrapper around a few uses of the
	/// Windows Forms HelpProvider.
	/// </summary>
	public static class HelpProvider
	{
		#region Fields
		/// <summary>
		/// Created once when the class loads and reused as the owner for every ShowHelp call.
		/// </summary>
		static Form helpParent = new Form();
		#endregion

		#region Help Backing Model
		public static readonly DependencyProperty HelpStringProperty = DependencyProperty.RegisterAttached("HelpString", typeof(string), typeof(HelpProvider));
		public static string GetHelpString(DependencyObject obj) { return (string)obj.GetValue(HelpStringProperty); }
		public static void SetHelpString(DependencyObject obj, string value) { obj.SetValue(HelpStringProperty, value); }
		#endregion

		static Type[] window = { typeof(Window) };
		static Type[] userControl = { typeof(UserControl) };
		/// <summary>
		/// Types that GetRelatedTopicId(obj) accepts while walking upward; subclasses match too.
		/// </summary>
		static Type[] types = { typeof(Button), typeof(UserControl), typeof(GroupBox), typeof(Panel), typeof(TabItem) };

		#region TopicID
		public static readonly DependencyProperty TopicIdProperty = DependencyProperty.RegisterAttached("TopicId", typeof(string), typeof(HelpProvider));
		public static string GetTopicId(DependencyObject obj) { return (string)obj.GetValue(TopicIdProperty); }
		public static void SetTopicId(DependencyObject obj, string value) { obj.SetValue(TopicIdProperty, value); }
		#endregion

		#region Methods
		public static void Show(object topic = null)
		{
			var helpFile = SystemVariables.HelpFile;
			// Non-string topics go to HelpNavigator.TopicId, and a null topic opens the table of
			// contents.
			if (topic != null)
			{
				var topicString = topic as string;
				if (topicString != null)
				{
					// A string topic becomes a path in the help file: "intro" turns into
					// "html\intro.htm", while "html\intro.htm#a" stays unchanged because it
					// already has the prefix and contains ".htm".
					if (topicString.StartsWith(@"html\") == false)
						topicString = @"html\" + topicString;
					if (topicString.Contains(".htm") == false)
						topicString += ".htm";
					Help.ShowHelp(helpParent, helpFile, HelpNavigator.Topic, topicString);
				}
				else
					Help.ShowHelp(helpParent, helpFile, HelpNavigator.TopicId, topic);
			}
			else
				Help.ShowHelp(helpParent, helpFile, HelpNavigator.TableOfContents);
		}
		#endregion

		#region Helper Methods
		public static string GetRelatedTopicId(DependencyObject obj, IEnumerable<Type> types)
		{
			string helpTopic = null;
			var fe = obj as FrameworkElement;
			if (fe == null)
				return helpTopic;
			do
			{
				var feType = fe.GetType();
				// A matching element with an empty TopicId does not end the walk. When the parents
				// run out, the last value read is returned, which is null or empty.
				foreach (var type in types)
					if (feType == type || feType.IsSubclassOf(type))
						if (!String.IsNullOrEmpty(helpTopic = GetTopicId(fe)))
							return helpTopic;
				fe = Helper.GetParent(fe) as FrameworkElement;
			} while (fe != null);
			return helpTopic;
		}
		#endregion

		#region Publics
		public static string GetInnerTopicId(DependencyObject obj)
		{
			string helpTopic = null;
			var fe = obj as FrameworkElement;
			if (fe == null || !fe.IsVisible)
				return helpTopic;
			// Only containers are searched, and their children come first, so a tagged visible
			// descendant wins over the element's own TopicId. String content yields null.
			if (!(obj is ContentControl || obj is ItemsControl || obj is Panel))
				return helpTopic;
			foreach (var child in LogicalTreeHelper.GetChildren(obj))
			{
				helpTopic = GetInnerTopicId(child as DependencyObject);
				if (!String.IsNullOrEmpty(helpTopic))
					return helpTopic;
			}
			var tabItem = obj as TabItem;
			// An unselected TabItem does not supply its own TopicId.
			if (tabItem == null || tabItem.IsSelected)
				helpTopic = GetTopicId(obj);
			return helpTopic;
		}

		public static string GetWindowTopicId(DependencyObject obj)
		{
			return GetRelatedTopicId(obj, window);
		}

		public static string GetUserControlTopicId(DependencyObject obj)
		{
			return GetRelatedTopicId(obj, userControl);
		}

		public static string GetRelatedTopicId(DependencyObject obj)
		{
			return GetRelatedTopicId(obj, types);
		}

		public static string GetRelatedTopicId(IInputElement element)
		{
			return GetRelatedTopicId(element as DependencyObject, types);
		}
		#endregion
	}
}
