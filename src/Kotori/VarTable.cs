namespace Kotori.Lib.Xkomachi
{
	public interface IIntType
	{
		int ToInt();
	}

	/// <summary>
	/// Reads the script variables that an Akomachi holds; a variable never set reads as null (0).
	/// </summary>
	public class VarTable
	{
		private Akomachi.Akomachi vars;

		public VarTable(object data)
		{
			vars = (Akomachi.Akomachi)data;
		}

		public object this[string name]
		{
			get { return vars[name]; }
		}
	}
}
