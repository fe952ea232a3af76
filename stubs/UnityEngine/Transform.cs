// Stand-in for UnityEngine.Transform: local values, and world values that follow the parent chain.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Roots always get 0 here; Unity gives a root its index among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => parentTransform is null ? 0 : parentTransform.children.IndexOf(this);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform is null)
            {
                Engine.Roots(gameObject.scene).Remove(this.gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent is null)
            {
                Engine.Roots(gameObject.scene).Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
                SetScene(newParent.gameObject.scene);
            }
            // Keeps world position and rotation only; Unity's SetParent also adjusts local scale
            // to keep the world scale.
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            gameObject.Refresh();
        }

        internal void SetScene(Scene scene)
        {
            gameObject.scene = scene;
            foreach (Transform child in children)
            {
                child.SetScene(scene);
            }
        }
    }
}
