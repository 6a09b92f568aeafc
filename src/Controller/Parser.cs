/*
 * Loads scenario XML on demand and hands its actions and transitions to ObjectTable. resources
 * maps scenario ids to resource names under scenarioPath. FindXml parses a file the first time one
 * of its ids is requested, then caches every scenario node that file holds under its id attribute.
 * Start separately reads the gallery definition from the serialized collection asset and registers
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using ObjectModel;
using Scenario.Action;
using Extra.Collection;

namespace Controller
{
    public class Parser : MonoBehaviour
    {
        [SerializeField]
        TextAsset collection;

        Dictionary<int, string> resources;
        Dictionary<int, XmlNode> parsedScenario;

        [SerializeField]
        string scenarioPath = "Scenarios";

        void Awake()
        {
            resources = new Dictionary<int, string>();
            parsedScenario = new Dictionary<int, XmlNode>();
            // With the default scenarioPath, id 2 loads the asset at "Scenarios/script2".
            resources.Add(1, "script");
            resources.Add(2, "script2");
            resources.Add(3, "script3");
        }

		void Start ()
		{
			ParseCollection();
		}

		void ParseCollection()
		{		
            XmlDocument doc = new XmlDocument();
			doc.LoadXml(collection.text);
            
                // Only the first gallery element is used.
                XmlNodeList gallery = doc.GetElementsByTagName("gallery");

                Extra.Collection.Gallery galleryComponent = new Extra.Collection.Gallery(gallery.Item(0));
                galleryComponent.Register();
            
		}

        /// <summary>
        /// Parse XML.
        /// </summary>
        void Parse(string path)
        {
            // Each file may be parsed only once: parsedScenario.Add, AddAction and AddTransition
            // all throw on keys already present.
            TextAsset textAsset = Resources.Load(scenarioPath + "/" + path) as TextAsset;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(textAsset.text);
            ObjectTable table = Singleton<ObjectTable>.Instance;

            // アクションは省略可
            if (doc.GetElementsByTagName ("actions").Count > 0)
            {
                foreach (XmlNode node in doc.GetElementsByTagName("actions").Item(0).ChildNodes)
                {
                    // Actions inside an object element are registered under
                    // "objectName:actionName" through the two-argument AddAction; the rest go
                    // under their own name.
                    if (node.Name == "object")
                    {
                    var name = node.attrString("name");
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            table.AddAction(ActionFactory._CreateAction(child, name), name);
                        }
                    } else {
                        table.AddAction(ActionFactory.CreateAction(node));
                    }
                }
            }

            // トランジションも省略誓
		    if (doc.GetElementsByTagName ("transitions").Count > 0)
            {
                foreach (XmlNode node in doc.GetElementsByTagName("transitions").Item(0).ChildNodes)
                {
                    table.AddTransition(ActionFactory.CreateTransition(node));
                }
            }

            XmlNode scenarios = doc.GetElementsByTagName("scenarios").Item(0);
            foreach (XmlNode node in scenarios.ChildNodes)
            {
                // Every child of the first scenarios element must carry an id; the node is cached
                // under it for FindXml.
                int id = (int)node.attrInt("id");
                parsedScenario.Add(id, node);
            }
        }

        /// <summary>
        /// The id of the scenario named by its name attribute, as the newer screens start one.
        /// </summary>
        public int FindId(string name)
        {
            // Calling FindXml for each known id forces every resource file to be parsed, so names
            // in all of them can be searched. Enumerable.First throws InvalidOperationException
            // when no scenario has the name.
            foreach (int id in resources.Keys) FindXml(id);
            return parsedScenario.First(p => p.Value.attrString("name") == name).Key;
        }

        /// <summary>
        /// The name attribute of the scenario of that id, or the id where it has none.
        /// </summary>
        public string FindName(int id)
        {
            return FindXml(id).attrString("name") ?? id.ToString();
        }

        /// <summary>
        /// Lookup order is the cache first, then the resource file mapped to the id, which is
        /// parsed and checked again. An id with no mapping, or one missing from its file, throws
        /// UnityException.
        /// </summary>
        public XmlNode FindXml(int id)
        {
            XmlNode node = null;
            parsedScenario.TryGetValue(id, out node);
            if (node != null)
            {
                return node;
            }
            string xmlName = null;
            resources.TryGetValue(id, out xmlName);
            if (xmlName != null)
            {
                Parse(xmlName);
                parsedScenario.TryGetValue(id, out node);
                if (node != null)
                {
                    return node;
                }
                throw new UnityException("Could not find scenario:" + id);
            } else
            {
                throw new UnityException("Could not find scenario:" + id);
            }
        }
    }
}
