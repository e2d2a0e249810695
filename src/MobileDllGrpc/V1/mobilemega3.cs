#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace PosServiceApi.MobileDllGrpc.V1 {

  #region Enums
  /// <summary>
  /// Logging type enum
  /// </summary>
  public enum LoggingValue {
    /// <summary>
    /// Zero is the protobuf default, so an unset logging field reads as MangerLogIn.
    /// </summary>
    [pbr::OriginalName("MangerLogIn")] MangerLogIn = 0,
    [pbr::OriginalName("DeleteLine")] DeleteLine = 1,
    [pbr::OriginalName("PriceChange")] PriceChange = 2,
    [pbr::OriginalName("UserLogIn")] UserLogIn = 3,
    [pbr::OriginalName("UserLogOut")] UserLogOut = 4,
  }

  public enum MaintenanceCommandValue {
    [pbr::OriginalName("IsInsert")] IsInsert = 0,
    [pbr::OriginalName("IsEdit")] IsEdit = 1,
    [pbr::OriginalName("IsDelete")] IsDelete = 2,
  }

  public enum ReturnValue {
    /// <summary>
    /// The C# name IsOk differs from the protobuf name IsOK, which OriginalName keeps for
    /// reflection and JSON.
    /// </summary>
    [pbr::OriginalName("IsOK")] IsOk = 0,
    [pbr::OriginalName("IsError")] IsError = 1,
  }

  #endregion
}

#endregion Designer generated code
