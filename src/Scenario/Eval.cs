/*
 * Content that parses a script expression from the node's inner text once at construction, so a
 * syntax error surfaces while the scenario is being built. The parsed tree is run each time the
 * content wakes, and the content is finished immediately.
 */
using Akomachi.Parser;
using Controller;
using System.Xml;


namespace Scenario
{ 
	public class Eval : ScenarioContent
	{
		public Eval (XmlNode node)
		{
			contentId = -1;
            expr = node.InnerText;
            if (expr != null) ast = Singleton<PseudoGame>.Instance.Akomachi.parseOrThrow(expr);
		}
		
		public bool Next {
			get {
				return true;
			}
		}

		public void OnAwake ()
		{
            Singleton<PseudoGame>.Instance.Akomachi.dance(ast);
		}


		public void OnStart ()
		{
			return;
		}


		public void OnSkip ()
		{
			return;
		}

		public void OnUpdate ()
		{
			return;
		}

		public void OnQuit ()
		{
		}

		public void OnEnd ()
		{
			return;
		}


		public int ContentId {
			get {
				return contentId;
			}
		}

		public int SetContentId (int sid, int id)
		{
			contentId = id;
			// Returns the same id, so the following content shares this id.
			return contentId;
		}

        private int contentId;
        private string expr;
        private AST ast;
    }
} // namespace Scenario
