/*
 * Replaces the vertex colours of a UI graphic with a vertical gradient: each vertex gets a colour
 * between bottomColor and topColor by how high it sits between the lowest and highest vertex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;//物体不可用直接返回
        }

        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);//将UI图形的顶点信息传入Vetex列表里
        int count = vertexList.Count;
        ApplyGradient(vertexList, 0, count);
        // The list holds a triangle stream, three vertices per triangle, so it is rebuilt with the
        // triangle-stream call.
        vh.Clear();//将UI图形顶点的数据清除，再重新根据修改后的Vertex列表里的顶点信息绘制。
        vh.AddUIVertexTriangleStream(vertexList);
    }
    //修改顶点颜色
    private void ApplyGradient(List<UIVertex> vertexList, int start, int end)
    {
        if (end <= start)
        {
            return;
        }
        float min = vertexList[0].position.y;
        float max = vertexList[0].position.y;
        //获得UI图形顶点的最小的y值和最大的y值
        for (int i = start; i < end; i++)
        {
            float y = vertexList[i].position.y;
            if (y > max)
            {
                max = y;
            }
            else if (y < min)
            {
                min = y;
            }
        }

        float height = max - min;

        for (int i = start; i < end; i++)
        {
            UIVertex vertex = vertexList[i];
            // Example: vertices spanning y -50 to 50 give height 100, and a vertex at y 0 gets t
            // 0.5, halfway between the colours; the graphic's own vertex colour is overwritten.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - min) / height);
            vertexList[i] = vertex;
        }
    }

}
