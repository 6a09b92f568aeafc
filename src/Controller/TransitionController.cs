/*
 * An image controller with an empty Render; its Color and Enable setters write straight to its
 * renderer's material color and enabled flag.
 */
using UnityEngine;
using ObjectModel;

namespace Controller
{
	public class TransitionController : ImageController
	{

		/// <summary>
		/// すでにChildrenはセット済みで、DrawDepthもセット済み
		/// </summary>
		public override void Render()
		{
		}

		public override Color Color
		{
			set { this.renderer.material.SetColor("_Color", value); }
		}
		public override bool Enable
		{
			set { this.renderer.enabled = value; }
		}
	}
}
