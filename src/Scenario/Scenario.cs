/*
 * Top-level content list of one scenario, built from its XML children and registered with the
 * content observer under its id. When it wakes, it numbers all contents in order starting from 0,
 * updates the pseudo game's scenario id and sends a read notice. Before each content starts, the
 * observer is called with that content's id.
 */
using System.Xml;
using Controller;

namespace Scenario
{ 
	/*! シナリオの処理 */
	public class Scenario : ContentContainer
	{
		/*! コンストラクタ. */
		public Scenario (XmlNode node)
		{
			id = XMLHelper.attrInt(node, "id").Value;
			observer = Singleton<ContentObserver>.Instance;
			observer.AddScenario(id);

			foreach (XmlNode child in node.ChildNodes) {
				Push(ScenarioFactory.CreateContent(child));
			}
		}

		public void SkipTo (int wordId)
		{
			// Pops contents until the front item is the word with the wanted id; if none matches,
			// the queue ends up empty.
			while(queue.Count > 0){
				var elem = First;
				if (elem != null) {
					if (elem is Word){
						Word word = elem as Word;
						if (word.Id == wordId){
							break;
						}
					} 
				}
				Pop();
			}
		}

		protected override void BeforeOnStart (ScenarioContent content)
		{
			observer.Call(id, content.ContentId);
		}
	
		public override void OnAwake ()
		{
			Singleton<PseudoGame>.Instance.UpdateScenarioId (id);
			var count = 0;
			foreach (var content in queue) {
				// Each call returns the next free id. Effects, Select and Join take one id, while
				// Jump, Eval, Layer and LayerSet reuse the current id.
				count = content.SetContentId(id, count);
			}
			// シナリオ開始
			LanmeTia.NovelAPI.SendRead( id.ToString(), null, null );
		}

		public override int SetContentId (int sid, int id)
		{
			return id;
		}

		private int id;
		private ContentObserver observer;
	}
}
