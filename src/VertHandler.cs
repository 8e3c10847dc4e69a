/*
 * Lets a skinned mesh's vertices be moved by dragging child objects, also in edit mode. On enable
 * it creates one tagged handle per vertex at that vertex's world position. Each Update copies the
 * handles' local positions back into the shared mesh and recalculates bounds and normals.
 * Disabling destroys every active object tagged handle.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VertHandler : MonoBehaviour
{
    Mesh mesh;
    Vector3[] verts;
    Vector3 vertPos;
    GameObject[] handles;
    
    void OnEnable()
    {
        mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
        verts = mesh.vertices;
        handles = new GameObject[verts.Length];
        int i = 0;

        foreach (Vector3 vert in verts)
        {
            vertPos = transform.TransformPoint(vert);

            GameObject go = new GameObject("handle");
            go.transform.position = vertPos;
            go.transform.parent = transform;
            go.tag = "handle";
            handles[i++] = go;
            print(vertPos);
        }

    }

    void OnDisable()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("handle");

        foreach (GameObject go in gos)
        {
            DestroyImmediate(go);
        }
    }

    void Update()
    {
        for (int j = 0; j < verts.Length; j++)
        {
            verts[j] = handles[j].transform.localPosition;
        }

        mesh.vertices = verts;
        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
    }
}
