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

		public VarTable(Akomachi.Akomachi data)
		{
			vars = data;
		}

		public Akomachi.Runtime.Value this[string name]
		{
			get { return vars[name]; }
		}
	}
}
