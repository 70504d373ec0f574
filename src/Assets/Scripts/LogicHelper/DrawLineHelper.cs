/*
 * Draws a green warning outline every frame with a LineRenderer that follows the object's
 * transform. drawType 0 traces a fan: the start point, an arc of PointCount+1 points at Radiuscur,
 * then back to the start. Any other value traces a rectangle of four corners plus a closing
 * vertex. Each frame rebuilds AllPoints, writes it to the renderer and clears it again; bShow
 * false sets the vertex count to zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawLineHelper : MonoBehaviour 
{
	public int drawType ; //0 扇形 1 长方形

	private float AngleStep;//每次画弧形的角度步长

	private float mAnglecur ;//弧形跨越的角度
	
	private LineRenderer RenderLine;
	
	private int PointCount = 20 ;//将角度切分的个数
	
	private List<Vector3> AllPoints = new List<Vector3>();//计算得到的词表需画的点

	//矩形预警用
	public float LeftOffset ;//矩形宽度-左边
	public float RightOffset;//矩形宽度-右边
	public float Radiuscur = 10.0f ;//弧形的半径，默认是10米
	public bool bShow = true ;//是否想要画出这条线
	public float ForwardOffset = 0 ; //矩形的起始位置 = 物体位置 + ForwardOffset

	public float Anglecur{
		get{
			return mAnglecur;
		}
		set{
			mAnglecur = value;
			// Anglecur is a half-angle: the arc runs from -Anglecur to +Anglecur around the
			// object's yaw. For example, Anglecur 30 with PointCount 20 gives AngleStep 3, so the
			// points sit at -30, -27, … +30. AngleStep is only set here, so a fan whose Anglecur
			// is never assigned collapses to one direction.
			AngleStep = (mAnglecur * 2) / PointCount;
		}
	}
	
	public void Start()
	{
		// Update relies on RenderLine, so Start must run before the first Update. Start adds a new
		// LineRenderer each time it runs.
		RenderLine = gameObject.AddComponent<LineRenderer>();
		RenderLine.material = new Material(Shader.Find("Particles/Additive"));
		
		RenderLine.SetColors(Color.green, Color.green);
		
		RenderLine.SetWidth(0.1f, 0.1f);        
	}


	//计算需画的点
	private void CalculationPoints()
	{
		Vector3 startPoint = transform.position;
		if(ForwardOffset != 0) {//如果想要根据偏移量改变画线的起始位置
			startPoint += transform.forward * ForwardOffset;
		}

		AllPoints.Add(startPoint);//第一个点是物体的位置
		Quaternion orgRotation = this.transform.rotation;

		// There are PointCount+1 iterations (0..20), so AllPoints holds 22 points in all. Only yaw
		// is offset; pitch and roll come from the object's rotation, so a tilted object tilts the
		// fan.
		for (int i = 0; i <= PointCount; i++)
		{
			Quaternion tempRotation = Quaternion.Euler(
				orgRotation.eulerAngles.x , orgRotation.eulerAngles.y - (Anglecur ) + (AngleStep * i),orgRotation.eulerAngles.z );
				
			Vector3 tempPoint = startPoint + tempRotation * Vector3.forward * Radiuscur;
			AllPoints.Add(tempPoint);
		}  
		
	}

	//计算矩阵的四个点
	private void CalculationRect()
	{
		
		
		// Corners are in local space at x = -LeftOffset or +RightOffset and z = ForwardOffset or
		// ForwardOffset+Radiuscur. TransformPoint also applies the object's scale, which sets the
		// drawn size.
		Vector3 LP = this.transform.TransformPoint(-LeftOffset,0,ForwardOffset);
		AllPoints.Add(LP);
		
		Vector3 LF = this.transform.TransformPoint(-LeftOffset,0,Radiuscur + ForwardOffset);
		AllPoints.Add(LF);
		
		Vector3 RF = this.transform.TransformPoint(RightOffset,0,ForwardOffset + Radiuscur);
		AllPoints.Add(RF);
		
		Vector3 RP = this.transform.TransformPoint(RightOffset,0,ForwardOffset);
		AllPoints.Add(RP);
	}




	private void DrowPoints()
	{
		// Writes points 0..21, then index PointCount+2 (22) repeats the start point to close the
		// fan. This matches the PointCount+3 vertex count set in Update.
		for (int i = 0; i < AllPoints.Count; i++)
		{
			RenderLine.SetPosition(i, AllPoints[i]);
		}

		//将尾部回收
		if( AllPoints.Count > 0)
			RenderLine.SetPosition(PointCount+2, AllPoints[0]);
	}

	private void DrawRect()
	{
		for (int i = 0; i < 4; i++)
		{
			RenderLine.SetPosition(i, AllPoints[i]);
		}
		RenderLine.SetPosition(4, AllPoints[0]);
	}

	private void ClearPoints()
	{
		AllPoints.Clear();
	}

	public void Update()
	{
		if( bShow)
		{
			if( drawType == 0 )//扇形
			{
				RenderLine.SetVertexCount(PointCount + 3);
				CalculationPoints();
				DrowPoints();
				// Clearing after drawing matters because both calculation methods append; without
				// it AllPoints would grow every frame and the draw would keep reading the first
				// frame's points.
				ClearPoints();
			}
			else//长方形
			{
				RenderLine.SetVertexCount(5);
				CalculationRect();
				DrawRect();
				ClearPoints();
			}
		}
		else
		{
			RenderLine.SetVertexCount(0);
		}

	}
}
