/*
 * Exposes a protobuf file descriptor through a static property. The static constructor assigns
 * nothing, so Descriptor returns null.
 */
using pbr = global::Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

public static class FieldDataReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static FieldDataReflection() {
  }
  #endregion
}
