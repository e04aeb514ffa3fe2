/*
 * Names a script file and the variable for its result as a JSON-serializable step. The copy
 * constructor copies both strings, and neither gets a default.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionScript : MAction
	{
		public MActionScript()
		{
			InitializeSpecificFields();
		}

		public MActionScript(MActionScript toCopy)
			: base(toCopy)
		{
			ScriptFile = toCopy.ScriptFile;
			ResultVariableName = toCopy.ResultVariableName;
		}

		[JsonProperty(PropertyName = "scriptFile")]
		public string ScriptFile { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableName")]
		public string ResultVariableName { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
