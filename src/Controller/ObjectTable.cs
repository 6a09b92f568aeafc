/*
 * Builds lookup tables of images, actions and transitions keyed by strings. Awake creates the
 * dictionaries and parses every XML asset in the serialized list into images. Actions and
 * transitions start empty and are added later through AddAction and AddTransition, which Parser
 * calls while reading scenarios. Entries belonging to a named object are stored under
 * "objectName:key", and the two-argument Find methods build the same key, falling back to the
 * plain key when objectName is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ObjectModel;
using Scenario.Action;

namespace Controller
{
    public class ObjectTable : MonoBehaviour
    {
        [SerializeField]
        List<TextAsset> objects;

        Dictionary<string, BaseImage> images;
        Dictionary<string, BaseAction> actions;
        Dictionary<string, BaseTransition> transitions;

        /// <summary>
        /// Load and parse the object definitions.
        /// </summary>
        void ParseObjects()
        {
            foreach (var xml in objects)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml.text);

                // LastChild is the document's final top-level node, so a leading XML declaration
                // is passed over and the root element is used.
                XmlNode objectRoot = doc.LastChild;
                foreach (XmlNode objectNode in objectRoot)
                {
                    // An object element groups images: for name "bg" and an image keyed "day", the
                    // entry is stored as "bg:day". Any other child is stored under its own key.
                    if (objectNode.Name == "object")
                    {
                        var objectName = objectNode.attrNotNullString("name");
                        foreach (XmlNode imageNode in objectNode)
                        {
                            AddImage(ImageFactory.CreateImage(imageNode), objectName);
                        }
                    } else {
                        AddImage(ImageFactory.CreateImage(objectNode));
                    }
                }
            }
        }

        /// <summary>
        /// Both overloads share one dictionary, so a plain key "bg:day" collides with image "day"
        /// of object "bg"; either way a duplicate throws.
        /// </summary>
        void AddImage(BaseImage image)
        {
            String key = image.Key;
            if (images.ContainsKey(key))
            {
                throw new Exception("Duplicate Image:" + key);
            }
            images.Add(key, image);
        }

        void AddImage(BaseImage image, string objectName)
        {
            String key = objectName + ":" + image.Key;
            if (images.ContainsKey(key))
            {
                throw new Exception("Duplicate Image:" + key);
            }
            images.Add(key, image);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate, so each action name, or each
        /// object and name pair, can be added only once.
        /// </summary>
        public void AddAction(BaseAction action)
        {
            actions.Add(action.Name, action);
        }
        public void AddAction(BaseAction action, string objectName)
        {
            actions.Add(objectName + ":" + action.Name, action);
        }

        public void AddTransition(BaseTransition transition)
        {
            transitions.Add(transition.Name, transition);
        }

        /// <summary>
        /// TryGetValue leaves image null on a miss, so a missing key returns null rather than
        /// throwing.
        /// </summary>
        public BaseImage FindImage(string key)
        {
            BaseImage image = null;
            images.TryGetValue(key, out image);
            return image;
        }

        /// <summary>
        /// Finds the image that has the given key and belongs to objectName.
        /// If objectName is null, the name-independent image is returned instead.
        /// </summary>
        public BaseImage FindImage(string key, string objectName)
        {
            if (objectName == null)
            {
                return FindImage(key);
            }
            return FindImage(objectName + ":" + key);
        }

        public BaseAction FindAction(string name)
        {
            BaseAction action = null;
            actions.TryGetValue(name, out action);
            return action;
        }

        /// <summary>
        /// Like FindImage, a null objectName finds the name-independent action.
        /// </summary>
        public BaseAction FindAction(string name, string objectName)
        {
            if (objectName == null)
            {
                return FindAction(name);
            }
            return FindAction(objectName + ":" + name);
        }

        public BaseTransition FindTransition(string name)
        {
            BaseTransition transition = null;
            transitions.TryGetValue(name, out transition);
            return transition;
        }

        /// <summary>
        /// The dictionaries must exist before ParseObjects fills them.
        /// </summary>
        void Awake()
        {
            images = new Dictionary<string, BaseImage>();
            actions = new Dictionary<string, BaseAction>();
            transitions = new Dictionary<string, BaseTransition>();
            ParseObjects();
        }
    }
}
