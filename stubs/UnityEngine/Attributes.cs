// Engine stand-in: the attributes scripts put on their fields and classes (only markers here).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
