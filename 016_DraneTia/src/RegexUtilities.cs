using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace DraneTia
{
	/// <summary>
	/// class to validate email address
	/// </summary>
	public class RegexUtilities
	{
		/// <summary>
		/// DomainMapper sets this flag during a call, and each call resets it at the start.
		/// </summary>
		bool invalid = false;

		/// <summary>
		/// Determine if the argument is a valid email address
		/// </summary>
		public bool IsValidEmail(string strIn)
		{
			invalid = false;
			if (String.IsNullOrEmpty(strIn))
				return false;

			// Use IdnMapping class to convert Unicode domain names. 
			strIn = Regex.Replace(strIn, @"(@)(.+)$", this.DomainMapper);
			// The domain is converted to its ASCII form first, so internationalized domains can
			// match the pattern below. A domain that fails conversion makes the address invalid.
			if (invalid)
				return false;

			// Return true if strIn is in valid e-mail format. 
			return Regex.IsMatch(strIn, @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
				   @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,17}))$", RegexOptions.IgnoreCase);
		}

		private string DomainMapper(Match match)
		{
			// IdnMapping class with default property values.
			IdnMapping idn = new IdnMapping();
			// Group 1 is the first '@', and group 2 is everything after it.
			string domainName = match.Groups[2].Value;
			try
			{
				domainName = idn.GetAscii(domainName);
			}
			catch (ArgumentException)
			{
				invalid = true;
			}
			return match.Groups[1].Value + domainName;
		}
	}
}
