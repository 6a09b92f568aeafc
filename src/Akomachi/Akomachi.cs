/*
 * Parses and runs a small expression script and keeps its variables. Syntax.Parse builds a tree of
 * AST nodes. Akomachi.dance walks that tree against the vars dictionary. Runtime supplies the
 * Value wrapper, truthiness, number conversion and the binary operators. save writes the variables
 * as a script of assignments, so Value.ToString has to produce literals that the parser reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Akomachi;

namespace Akomachi
{
	/// <summary>
	/// The script variables and the evaluator of the scenario expressions: numbers, strings, booleans,
	/// null, variables, assignment (= += -= *= /= %=), arithmetic, comparison, logic, and ';' between
	/// statements. A variable never set reads as null.
	/// </summary>
	public class Akomachi {
		private Dictionary<string, Runtime.Value> vars = new Dictionary<string, Runtime.Value>();

		// Restores the variables from the text save() returned, which is itself a script of assignments.
		public Akomachi(string p){ dance(parseOrThrow(p)); }
		public Akomachi(){}
		public Parser.AST parseOrThrow(string expr) {
			return Parser.Syntax.Parse(expr);
		}
		public Runtime.Value this[string name] {
			// An unknown name gives a new null Value instead of throwing, so reading x before any
			// x=1 gives null, which Num treats as 0.
			get { Runtime.Value v; return vars.TryGetValue(name, out v) ? v : new Runtime.Value(null); }
		}
		public Runtime.Value dance(Parser.AST ast) {
			Runtime.Value v = new Runtime.Value(null);
			switch (ast.op) {
			case ";":
				// Statements run in order and the value of the last one is the result; an empty
				// script returns the null Value created above.
				foreach (Parser.AST a in ast.args) v = dance(a);
				return v;
			case "const":
				return (Runtime.Value)ast.value;
			case "var":
				return this[(string)ast.value];
			case "=":
				// Stores the value of the right side and returns it, so a=b=1 sets both; compound
				// forms arrive already rewritten by the parser, so x+=2 comes in as x=(x+2).
				return vars[(string)ast.value] = dance(ast.args[0]);
			case "!":
				return new Runtime.Value(!Runtime.value2bool(dance(ast.args[0])));
			case "neg":
				return new Runtime.Value(-Runtime.Num(dance(ast.args[0])));
			case "&&":
				// The C# operators skip the right side when the left side decides, so assignments
				// there do not run; the result is always a bool, never an operand.
				return new Runtime.Value(Runtime.value2bool(dance(ast.args[0])) && Runtime.value2bool(dance(ast.args[1])));
			case "||":
				return new Runtime.Value(Runtime.value2bool(dance(ast.args[0])) || Runtime.value2bool(dance(ast.args[1])));
			}
			return Runtime.Binary(ast.op, dance(ast.args[0]), dance(ast.args[1]));
		}
		/// <summary>
		/// Each entry becomes text such as x=2.5; or s="a";, which the string constructor parses
		/// and runs again.
		/// </summary>
		public string save() {
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, Runtime.Value> kv in vars) {
				sb.Append(kv.Key).Append('=').Append(kv.Value).Append(';');
			}
			return sb.ToString();
		}
	}
	public class Runtime {
		public Runtime(){}
		/// <summary>
		/// A double, string, bool or null; ToString gives it as a script literal.
		/// </summary>
		public class Value : Kotori.Lib.Xkomachi.IIntType {
			public readonly object raw;
			public Value(object raw) { this.raw = raw; }
			public int ToInt() { return (int)Num(this); }
			public override string ToString() {
				if (raw == null) return "null";
				if (raw is bool) return (bool)raw ? "true" : "false";
				if (raw is double) return ((double)raw).ToString("R", CultureInfo.InvariantCulture);
				// Backslash, quote and newline are escaped so that the parser's string reader
				// turns the literal back into the same text.
				return "\"" + ((string)raw).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
			}
		}
		/// <summary>
		/// False for false, 0, "" and null; true otherwise.
		/// </summary>
		public static bool value2bool(Value v){
			object r = v.raw;
			return r is bool ? (bool)r : r is double ? (double)r != 0 : r is string ? ((string)r).Length > 0 : false;
		}
		public static double Num(Value v) {
			// Null counts as 0, bools become 1 or 0, and strings are parsed in the invariant
			// culture, so a non-numeric string makes Convert throw.
			return Convert.ToDouble(v.raw ?? 0.0, CultureInfo.InvariantCulture);
		}
		// '+' joins when either side is a string; '<' and the like compare two strings by ordinal.
		public static Value Binary(string op, Value l, Value r) {
			bool eitherIsString = l.raw is string || r.raw is string;
			switch (op) {
			case "==": return new Value(Equals(l.raw, r.raw));
			case "!=": return new Value(!Equals(l.raw, r.raw));
			// For example, "n" + 1.5 gives "n1.5", null + "x" gives "x", and 2 + true gives 3.
			case "+": return eitherIsString ? new Value(Text(l) + Text(r)) : new Value(Num(l) + Num(r));
			case "-": return new Value(Num(l) - Num(r));
			case "*": return new Value(Num(l) * Num(r));
			case "/": return new Value(Num(l) / Num(r));
			case "%": return new Value(Num(l) % Num(r));
			}
			// Any op not matched above is a comparison; two strings compare by ordinal, and any
			// other pair goes through Num, so "10" < 5 compares 10 with 5.
			int c = l.raw is string && r.raw is string ? string.CompareOrdinal((string)l.raw, (string)r.raw) : Num(l).CompareTo(Num(r));
			return new Value(op == "<" ? c < 0 : op == "<=" ? c <= 0 : op == ">" ? c > 0 : c >= 0);
		}
		static string Text(Value v) {
			return v.raw is string ? (string)v.raw : v.raw == null ? "" : v.ToString();
		}
	}

	namespace Parser {
		public class AST {
			public readonly string op;
			public readonly object value;
			public readonly AST[] args;
			public AST(string op, object value, params AST[] args) { this.op = op; this.value = value; this.args = args; }
		}

		// Recursive descent; operators bind from || (loosest) to * / % (tightest), then unary ! - +.
		class Syntax {
			/// <summary>
			/// Index 0 binds loosest; within a level the entries are tried in order, so &lt;= is
			/// matched before &lt;.
			/// </summary>
			static readonly string[][] levels = {
				new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<=", ">=", "<", ">" }, new[] { "+", "-" }, new[] { "*", "/", "%" } };
			static readonly string[] assigns = { "+=", "-=", "*=", "/=", "%=", "=" };
			string src;
			int pos;

			/// <summary>
			/// Empty statements between semicolons are skipped, and each statement must be followed
			/// by ';' or the end, so "a=1 b=2" throws.
			/// </summary>
			public static AST Parse(string src) {
				Syntax s = new Syntax { src = src };
				List<AST> list = new List<AST>();
				while (!s.AtEnd) {
					if (s.Eat(";")) continue;
					list.Add(s.Assign());
					if (!s.AtEnd && !s.Eat(";")) throw s.Error();
				}
				return new AST(";", null, list.ToArray());
			}

			bool AtEnd { get { while (pos < src.Length && char.IsWhiteSpace(src[pos])) pos++; return pos >= src.Length; } }
			bool At(string t) { return !AtEnd && string.CompareOrdinal(src, pos, t, 0, t.Length) == 0; }
			bool Eat(string t) { if (!At(t)) return false; pos += t.Length; return true; }
			Exception Error() { return new FormatException("Akomachi: syntax error at " + pos + " in \"" + src + "\""); }

			AST Assign() {
				int start = pos;
				string name = AtEnd ? null : Ident();
				// The == check keeps x==1 from being read as x followed by the assignment =1.
				if (name != null && !At("==")) {
					foreach (string o in assigns) {
						if (Eat(o)) {
							AST rhs = Assign();
							// A compound operator becomes a binary node over the current value,
							// built from its first character: x*=3 becomes x=(x*3).
							return new AST("=", name, o == "=" ? rhs : new AST(o.Substring(0, 1), null, new AST("var", name), rhs));
						}
					}
				}
				pos = start;
				return Binary(0);
			}

			/// <summary>
			/// Each level parses the next tighter level on both sides and then loops, so 8-3-2
			/// groups as (8-3)-2 and gives 3.
			/// </summary>
			AST Binary(int level) {
				if (level == levels.Length) return Unary();
				AST left = Binary(level + 1);
				for (;;) {
					string op = Array.Find(levels[level], Eat);
					if (op == null) return left;
					left = new AST(op, null, left, Binary(level + 1));
				}
			}

			AST Unary() {
				if (Eat("!")) return new AST("!", null, Unary());
				if (Eat("-")) return new AST("neg", null, Unary());
				if (Eat("+")) return Unary();
				return Primary();
			}

			AST Primary() {
				if (Eat("(")) {
					AST e = Assign();
					if (!Eat(")")) throw Error();
					return e;
				}
				if (AtEnd) throw Error();
				char c = src[pos];
				int start = pos;
				if (char.IsDigit(c) || c == '.') {
					while (pos < src.Length && (char.IsDigit(src[pos]) || src[pos] == '.')) pos++;
					double d;
					// Only digits and dots are read, with no sign or exponent, and an input such
					// as 1.2.3 fails TryParse and throws.
					if (!double.TryParse(src.Substring(start, pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d)) throw Error();
					return new AST("const", new Runtime.Value(d));
				}
				if (c == '"' || c == '\'') {
					StringBuilder sb = new StringBuilder();
					for (pos++; pos < src.Length && src[pos] != c; pos++) {
						// A backslash takes the next character literally, except n, which becomes
						// a newline.
						if (src[pos] == '\\' && ++pos < src.Length) sb.Append(src[pos] == 'n' ? '\n' : src[pos]);
						else sb.Append(src[pos]);
					}
					if (pos++ >= src.Length) throw Error();
					return new AST("const", new Runtime.Value(sb.ToString()));
				}
				string name = Ident();
				if (name == null) throw Error();
				switch (name) {
				case "true": return new AST("const", new Runtime.Value(true));
				case "false": return new AST("const", new Runtime.Value(false));
				case "null": return new AST("const", new Runtime.Value(null));
				}
				return new AST("var", name);
			}

			string Ident() {
				int start = pos;
				if (pos < src.Length && (char.IsLetter(src[pos]) || src[pos] == '_')) {
					while (pos < src.Length && (char.IsLetterOrDigit(src[pos]) || src[pos] == '_')) pos++;
				}
				return pos > start ? src.Substring(start, pos - start) : null;
			}
		}
	}
}
