/*
 * Pairs a file name with the runtime Type of its data.
 */
using System;

namespace VELVEREN.Data
{
	public class RelationData
	{
		public string fileName;
		public Type typeOfData;
	}
}
