/*
 * Turns XML elements into actions or transitions by name, returning null for names it does not
 * know so callers can skip them. The same name "fade" means a SimpleFade action in _CreateAction
 * but a CrossFade transition in CreateTransition.
 */
using System;
using System.Xml;

namespace Scenario.Action
{
	public class ActionFactory
	{
		public ActionFactory() {}

		public static BaseAction CreateAction(XmlNode node)
		{
			return CreateAction(node, node.Name);
		}

		/// <summary>
		/// The name is passed separately, so a caller can choose the kind without using the
		/// element's own name.
		/// </summary>
		public static BaseAction CreateAction(XmlNode node, string name)
		{
			switch (name)
			{
			case "show":
				return new Show(node);
			case "hide":
				return new Hide(node);
			case "move":
				return new Move(node);
			case "enlarge":
				return new Enlarge(node);
			case "blend":
				return new Blend(node);
			case "quake":
				return new Quake(node);
			default:
				return null;
			}
		}

		/// <summary>
		/// Only "fade" needs the object name; every other element falls through to CreateAction.
		/// </summary>
		public static BaseAction _CreateAction(XmlNode node, string objectName)
		{
			switch (node.Name)
			{
			case "fade":
				return new SimpleFade(node, objectName);
			default:
				return CreateAction(node);
			}
		}

		public static BaseTransition CreateTransition(XmlNode node)
		{
			return CreateTransition(node, node.Name);
		}

		/// <summary>
		/// Works like CreateAction, but for transitions between whole layer sets.
		/// </summary>
		public static BaseTransition CreateTransition(XmlNode node, string name)
		{
			switch (name)
			{
			case "fade":
				return new CrossFade(node);
			case "universal":
				return new Universal(node);
			case "nnblur":
				return new NNBlur(node);
			default:
				return null;
			}
		}
	}
}
