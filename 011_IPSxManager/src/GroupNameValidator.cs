/*
 * Checks a proposed group name. The name must be non-empty, have no leading or trailing space, use
 * only digits, ASCII letters, spaces, parentheses, underscore and hyphen, and differ from every
 * other group's DisplayName.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using CyvaTixApi;
using ManagedProjectServiceFacade = CyvaTixApi.ManagedProjectServiceFacade;

namespace IPSxManager
{
	public class GroupNameValidator : ValidationRule
	{
		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// A non-string value throws InvalidCastException here; null passes the cast and fails
			// the empty check.
			string name = (string)value;
			if (String.IsNullOrEmpty(name))
				return new ValidationResult(false, "Group name cannot be empty");

			// Example: " Ops" and "Ops " fail, "Ops (2)" passes.
			if (Convert.ToChar(name.Substring(0, 1)) == ' ' || Convert.ToChar(name.Substring(name.Length - 1, 1)) == ' ' || !Regex.IsMatch(name, @"^[0-9A-Za-z ()_-]+$"))
				return new ValidationResult(false, "First character must be a letter");
			// The group whose id equals GroupViewCustom.currentId is excluded, so keeping a
			// group's own name still passes.
			if (ManagedProjectServiceFacade.ProjectManagerService.CurrentConfiguration.Groups.Count(x => x.DisplayName == value as string && x.Id != GroupViewCustom.currentId) > 0)
				return new ValidationResult(false, "Group name must be unique");

			return new ValidationResult(true, null);
		}
	}
}
