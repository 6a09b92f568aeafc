/*
 * Creates game objects from serialized prefabs and arranges layers under layer-set cameras that
 * are children of this object. The main layer set, held in rootCamera, is made in Awake and
 * receives any layer created without a parent set. LoadLayer rebuilds all layer sets and their
 * layers from saved data, replacing rootCamera with the restored main set.
 */
using UnityEngine;
using ObjectModel;
using Scenario.Action;

namespace Controller
{
	public class Objects : MonoBehaviour
	{
		[SerializeField]
		GameObject segmentPrefab;
		[SerializeField]
		GameObject transitionImage;
		[SerializeField]
		GameObject moviePrefab;
		[SerializeField]
		GameObject mobileMoviePrefab;
		[SerializeField]
		GameObject objectPrefab;
		[SerializeField]
		GameObject screenPrefab;
		[SerializeField]
		GameObject tile4Prefab;
		[SerializeField]
		GameObject patcheryPrefab;
		[SerializeField]
		GameObject layerSetCameraPrefab;
		[SerializeField]
		GameObject rootCameraPrefab;

        LayerSetController rootCamera;

		/// <summary>
		/// The sorting index is set before the layer is handed to its set, and a null parent means
		/// the main layer set.
		/// </summary>
		private void NewLayer (LayerController controller, LayerSetController parent, int sortingIndex)
		{
			controller.SortingIndex = sortingIndex;
            if (parent != null)
			{
				parent.AddLayer (controller);
            } else
			{
                rootCamera.AddLayer(controller);
            }
		}

		public SingleImageController NewObject (string name, LayerSetController parent, int sortingIndex)
		{
			var obj = Instantiate (objectPrefab) as GameObject;
			obj.name = name;
			var controller = obj.GetComponent<SingleImageController> ();
			NewLayer (controller, parent, sortingIndex);
			return controller;
		}

		public ScreenController NewScreen (string name, LayerSetController parent, int sortingIndex)
		{
			var obj = Instantiate (screenPrefab) as GameObject;
			obj.name = name;
			var controller = obj.GetComponent<ScreenController> ();
			NewLayer (controller, parent, sortingIndex);
			return controller;
		}

		public LayerSetController NewLayerSet (string name, int index)
		{
            return NewLayerSet(name, index, layerSetCameraPrefab);
	    }

	    /// <summary>
	    /// Camera depth orders the layer sets: LoadLayer gives the main set 0 and every other set
	    /// -1, so the others render before it.
	    /// </summary>
	    public LayerSetController NewLayerSet (string name, int index, GameObject prefab)
	    {
            var obj = Instantiate(prefab) as GameObject;
			obj.name = name;
            // Parenting to this object is what lets FindLayerSet, and the child clearing in
            // LoadLayer, reach the set.
            obj.transform.parent = gameObject.transform;
            obj.camera.depth = index;
			var controller = obj.GetComponent<LayerSetController> ();
			return controller;
		}

		public GameObject NewSegment ()
		{
			return Instantiate (segmentPrefab) as GameObject;
		}

		public GameObject NewTile4 ()
		{
			return Instantiate (tile4Prefab) as GameObject;
		}

		public GameObject NewPatchery ()
		{
			return Instantiate (patcheryPrefab) as GameObject;
		}

		public GameObject NewMovieSegment ()
		{
			return Instantiate (moviePrefab) as GameObject;
		}

		public GameObject NewMobileMovieSegment ()
		{
			return Instantiate (mobileMoviePrefab) as GameObject;
		}

		public GameObject NewTransition ()
		{
			return Instantiate (transitionImage) as GameObject;
		}

		/// <summary>
		/// A null layer set means the main one. The result is null when no child has that name,
		/// when the child lacks a LayerController, or when the controller is Freezed.
		/// </summary>
		public LayerController FindLayer (LayerSetController layerset, string name)
		{
            if (layerset == null)
            {
                layerset = rootCamera;
            }
            var obj = layerset.transform.FindChild (name);
			var controller = obj != null ? obj.GetComponent<LayerController> () : null;
			// 存在する かつ 解凍されていれば返す
			return controller != null ? (controller.Freezed ? null : controller) : null;
		}

		/// <summary>
		/// Only direct children of this object are searched, which is where NewLayerSet places
		/// sets.
		/// </summary>
		public LayerSetController FindLayerSet (string name)
		{
			var obj = transform.FindChild (name);
			return obj != null ? obj.GetComponent<LayerSetController> () : null;
		}

        public LayerSetController MainLayerSet()
        {
            return rootCamera;
        }

		/// <summary>
		/// Children of this object are cleared first, so restored sets do not sit beside old ones.
		/// The set named Utility.MainLayerSetName is built from rootCameraPrefab and becomes
		/// rootCamera; each saved layer then rebuilds itself under its set through ToObject.
		/// </summary>
		public void LoadLayer (LocalSaveData data)
		{
            Utility.DestroyChildren(gameObject);
			foreach (var layerset in data.layerSets.Values)
            {
                LayerSetController layerSetController = null;
                if (layerset.name == Utility.MainLayerSetName)
                {
                    layerSetController = rootCamera = NewLayerSet(layerset.name, 0, rootCameraPrefab);
                } else {
                    layerSetController = NewLayerSet(layerset.name, -1);
                }
				foreach (var layer in layerset.children.Values)
				{
					layer.ToObject (layerSetController);
				}
			}
			// The main camera is enabled only after every set and layer has been rebuilt.
			rootCamera.camera.enabled = true;
		}

        /// <summary>
        /// Creating the main set here lets NewObject and NewScreen take a null parent before any
        /// load.
        /// </summary>
        void Awake()
        {
            rootCamera = NewLayerSet(Utility.MainLayerSetName, 0, rootCameraPrefab);
			rootCamera.camera.enabled = true;
        }
	}
}
