/*
 * One row of the room table. LoadRooms groups rows by complexName and roomID and keys each row by
 * templateNum as its round.
 */
using ixdato;
using UnityEngine;

public class RoomBuid : CSVDataBase
{
	[CSVInfo]
	public int id { get; set; }

	[CSVInfo]
	public int templateNum { get; set; }

	[CSVInfo]
	public string complexName { get; set; }

	[CSVInfo]
	public int roomID { get; set; }

	[CSVInfo]
	public int[] monsterIDs { get; set; }

	[CSVInfo]
	public string[] prefabNames { get; set; }

	[CSVInfo]
	public Vector3[] prefabPos { get; set; }

	[CSVInfo]
	public Vector3[] prefabScales { get; set; }

	[CSVInfo]
	public Vector3[] prefabRotations { get; set; }

	/// <summary>
	/// Door delays as "doorID:seconds" pairs joined by &amp;.
	/// </summary>
	[CSVInfo]
	public string block { get; set; }
}
