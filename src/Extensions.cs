using UnityEngine;

/// <summary>
/// pX, pY, pXYZ add to a vector's parts; sX, sY, sZ, sXY, sYZ, sXYZ and Color.sA set them. Each returns
/// the changed copy.
/// </summary>
public static class Extensions
{
	public static Vector3 pX(this Vector3 v, float x) { v.x += x; return v; }
	public static Vector3 pY(this Vector3 v, float y) { v.y += y; return v; }
	public static Vector3 pXYZ(this Vector3 v, float x, float y, float z) { return v + new Vector3(x, y, z); }
	public static Vector3 sX(this Vector3 v, float x) { v.x = x; return v; }
	public static Vector3 sY(this Vector3 v, float y) { v.y = y; return v; }
	public static Vector3 sZ(this Vector3 v, float z) { v.z = z; return v; }
	public static Vector3 sXY(this Vector3 v, float x, float y) { return new Vector3(x, y, v.z); }
	public static Vector3 sYZ(this Vector3 v, float y, float z) { return new Vector3(v.x, y, z); }
	public static Vector3 sXYZ(this Vector3 v, float x, float y, float z) { return new Vector3(x, y, z); }
	public static Color sA(this Color c, float a) { c.a = a; return c; }
}
