/*
 * Static name tables holding seven car names and five icon names, indexed by position.
 */
using UnityEngine;

public class ObjName : MonoBehaviour
{
	public static string[] carName = {"car01","car02","car03","car04","car05","car06","bus01"};
	public static string[] iocnName = {"wudi","DanQi","jinbi","daodan","citie"};
}
