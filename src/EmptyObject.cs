/*
 * Builds bare GameObjects by creating a capsule primitive and stripping its mesh and collider
 * components. CreateUIWidget builds on Create to add a UIWidget of a given size. AddChild parents
 * one object under another.
 */
using UnityEngine;

public class EmptyObject
{
    public static GameObject Create(string name = "EmptyGameObject")
    {
        GameObject oGameObject = null;
        oGameObject = GameObject.CreatePrimitive(PrimitiveType.Capsule);
        // DestroyImmediate removes these components at once, so the returned object carries no
        // collider or visible mesh.
        Object.DestroyImmediate(oGameObject.GetComponent<CapsuleCollider>());
        Object.DestroyImmediate(oGameObject.GetComponent<MeshRenderer>());
        Object.DestroyImmediate(oGameObject.GetComponent<MeshFilter>());
        oGameObject.name = name;

        return oGameObject;
    }

    public static GameObject CreateUIWidget(string name = "NGUIWidget", int width = 2, int height = 2)
    {
        GameObject oGameObject = null;
        oGameObject = Create(name);

        UIWidget oWidget = oGameObject.AddComponent<UIWidget>();
        oWidget.width = width;
        oWidget.height = height;

        return oGameObject;
    }

    public static bool AddChild(GameObject parent, GameObject child)
    {
        if (null != child && null != parent)
        {
            child.transform.parent = parent.transform;

            // Resets the local transform after reparenting so the child sits at the parent's
            // origin with unit scale.
            child.transform.localPosition = Vector3.zero;
            child.transform.localScale = Vector3.one;
            child.transform.localRotation = Quaternion.identity;

            return true;
        }

        // Nothing is changed when either argument is null.
        return false;
    }
}
