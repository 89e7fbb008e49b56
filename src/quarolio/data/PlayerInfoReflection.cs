/*
 * Exposes a protobuf FileDescriptor through a read-only static property that returns a private
 * static field.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace quarolio.data
{
	public static class PlayerInfoReflection
	{
		static PlayerInfoReflection()
		{
		}

		#region Static variables
		static Google.Protobuf.Reflection.FileDescriptor descriptor;

		/// <summary>
		/// Read-only; this class has no member that assigns descriptor.
		/// </summary>
		public static Google.Protobuf.Reflection.FileDescriptor Descriptor
		{
			get { return descriptor; }
		}
		#endregion
	}
}
