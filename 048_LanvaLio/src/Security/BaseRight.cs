namespace LanvaLio.Security
{
	/// <summary>
	/// The rights a security rule grants or denies, one instance per right, compared by reference.
	/// </summary>
	public sealed class BaseRight
	{
		public static readonly BaseRight Create = new BaseRight("C");
		public static readonly BaseRight Read = new BaseRight("R");
		public static readonly BaseRight Update = new BaseRight("U");
		public static readonly BaseRight Delete = new BaseRight("D");
		public static readonly BaseRight Move = new BaseRight("M");
		public static readonly BaseRight Execute = new BaseRight("E");

		private BaseRight(string code)
		{
			Code = code;
		}

		public string Code { get; }
	}
}
