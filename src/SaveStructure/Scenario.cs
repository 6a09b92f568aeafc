/*
 * Pairs a scenario id with the word ids read in it. As text, this is the id, a space, then the
 * word ids joined by underscores: id 5 with words 1 and 3 becomes "5 1_3", and FromString reverses
 * it.
 */
using System.Collections.Generic;
using System.Linq;
namespace SaveStructure
{
	public class Scenario
	{
		public int scenario_id;
		public List<int> word_id;

		public override string ToString ()
		{
			var wordIdString = string.Join ("_", (word_id.Select(x => x.ToString())).ToArray ());
			return scenario_id.ToString () + " " + wordIdString;
		}

		public static Scenario FromString (string str)
		{
			var scen = new Scenario();
			var spl = str.Split (new []{' '});
			scen.scenario_id = int.Parse (spl [0]);
            // An empty word list is written as "5 ", whose empty second part makes int.Parse throw
            // FormatException here.
            var wordList = spl [1].Split(new []{'_'});
            scen.word_id = new List<int> ();
            foreach (var w_id in wordList)
            {
                scen.word_id.Add (int.Parse (w_id));
            }
			return scen;
		}
        
        public static Scenario ScenarioWithNewIdAndWordId(int s_id, int w_id)
        {
            var scen = new Scenario ();
            scen.scenario_id = s_id;
            scen.word_id = new List<int>();
            scen.word_id.Add(w_id);
            return scen;
        }
    }
}
