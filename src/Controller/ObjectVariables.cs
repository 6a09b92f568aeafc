using UnityEngine;

namespace Controller
{
/// <summary>
/// The animatable state of a layer or a layer set that actions write to.
/// </summary>
public interface ObjectVariables
{
	Vector3 Position { get; set; }
	Vector3 Quake { set; }
	Vector3 EnlargeScale { get; set; }
	float Alpha { set; }
	Color Blend { get; set; }
}
}
