using System;
using UnityEngine;

public class UsefulMath
{
	/// <summary>
	/// pColor with its red, green and blue scaled by pFactor, for a darker or lighter shade.
	/// </summary>
	public static Color getColorByFactor(Color pColor, float pFactor)
	{
		return new Color(pColor.r * pFactor, pColor.g * pFactor, pColor.b * pFactor, pColor.a);
	}

	/// <summary>
	/// Signed degrees from pFrom to pTo about pAxis, both taken in the plane across pAxis; positive
	/// turns as Unity turns about that axis.
	/// </summary>
	public static float angleAroundAxis(Vector3 pFrom, Vector3 pTo, Vector3 pAxis)
	{
		Vector3 tFrom = pFrom - pAxis * (Vector3.Dot(pFrom, pAxis) / Vector3.Dot(pAxis, pAxis));
		Vector3 tTo = pTo - pAxis * (Vector3.Dot(pTo, pAxis) / Vector3.Dot(pAxis, pAxis));
		float tSin = Vector3.Dot(pAxis, Vector3.Cross(tFrom, tTo)) / (float)Math.Sqrt(Vector3.Dot(pAxis, pAxis));
		return (float)(Math.Atan2(tSin, Vector3.Dot(tFrom, tTo)) * 180 / Math.PI);
	}
}
