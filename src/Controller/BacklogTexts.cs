/*
 * Keeps the backlog of spoken lines in order of arrival and reads them back counted from the
 * newest.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Controller {
	public class BacklogTexts : MonoBehaviour {
	    /// <summary>
	    /// Backlogのログ情報
	    /// </summary>
	    public struct Word {
	        public string speaker;
	        public List<string> texts;
	        public Color color;
	    }
	    
	    private List<Word> words;
	    
	    public int Size {
	        get { return words.Count; }
	    }
	    
	    public void Add(string speaker, List<string> texts, Color color) {
	        Word word;
	        word.speaker = speaker;
	        word.texts = texts;
	        word.color = color;
	        words.Add(word);
	    }
	    
	    /// <summary>
	    /// 現在の位置から指定した引数分前の発言情報を取得する
	    /// 引数は0から。
	    /// </summary>
	    public Word Get(int index) {
	        // Index 0 is the newest entry: with 5 entries, Get(0) reads words[4] and Get(4) reads
	        // words[0], and indices outside 0 to 4 throw.
	        return words[(words.Count - index) - 1];
	    }
	    
	    void Awake() {
	        words = new List<Word>();
	    }
	}
}
