using System;
using Akomachi;

namespace Akomachi
{
	/// <summary>
	/// Every member returns an empty or default result: a new AST, a new Value, or an empty string.
	/// </summary>
	public class Akomachi {
		public Akomachi(string p){}
		public Akomachi(){}
		public Parser.AST parseOrThrow(string expr) {
			Parser.AST ast = new Parser.AST();
			return ast;
		}
		public Runtime.Value dance(Parser.AST ast) {
			Runtime.Value v = new Runtime.Value();
			return v;
		}
		public string save() {
			return String.Empty;
		}
	}
	public class Runtime {
		public Runtime(){}
		public class Value {}
		/// <summary>
		/// Returns false for any value.
		/// </summary>
		public static bool value2bool(Value v){ return false; }
			
	}

	namespace Parser {
		public class AST {}
	}
}
