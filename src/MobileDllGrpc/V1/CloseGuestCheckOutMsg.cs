using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace PosServiceApi.MobileDllGrpc.V1 {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CloseGuestCheckOutMsg : pb::IMessage<CloseGuestCheckOutMsg>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<CloseGuestCheckOutMsg> _parser = new pb::MessageParser<CloseGuestCheckOutMsg>(() => new CloseGuestCheckOutMsg());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public static pb::MessageParser<CloseGuestCheckOutMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public CloseGuestCheckOutMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public CloseGuestCheckOutMsg(CloseGuestCheckOutMsg other) : this() {
      gCId_ = other.gCId_;
      gCTable_ = other.gCTable_;
      gCChair_ = other.gCChair_;
      gCLevel_ = other.gCLevel_;
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      result_ = other.result_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public CloseGuestCheckOutMsg Clone() {
      return new CloseGuestCheckOutMsg(this);
    }

    /// <summary>Field number for the "GCId" field.</summary>
    public const int GCIdFieldNumber = 1;
    private int gCId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int GCId {
      get { return gCId_; }
      set {
        gCId_ = value;
      }
    }

    /// <summary>Field number for the "GCTable" field.</summary>
    public const int GCTableFieldNumber = 2;
    private int gCTable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int GCTable {
      get { return gCTable_; }
      set {
        gCTable_ = value;
      }
    }

    /// <summary>Field number for the "GCChair" field.</summary>
    public const int GCChairFieldNumber = 3;
    private int gCChair_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int GCChair {
      get { return gCChair_; }
      set {
        gCChair_ = value;
      }
    }

    /// <summary>Field number for the "GCLevel" field.</summary>
    public const int GCLevelFieldNumber = 4;
    private int gCLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int GCLevel {
      get { return gCLevel_; }
      set {
        gCLevel_ = value;
      }
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 5;
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 6;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Result" field.</summary>
    public const int ResultFieldNumber = 7;
    private global::PosServiceApi.MobileDllGrpc.V1.ReturnValue result_ = global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public global::PosServiceApi.MobileDllGrpc.V1.ReturnValue Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as CloseGuestCheckOutMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public bool Equals(CloseGuestCheckOutMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GCId != other.GCId) return false;
      if (GCTable != other.GCTable) return false;
      if (GCChair != other.GCChair) return false;
      if (GCLevel != other.GCLevel) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Result != other.Result) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (GCId != 0) hash ^= GCId.GetHashCode();
      if (GCTable != 0) hash ^= GCTable.GetHashCode();
      if (GCChair != 0) hash ^= GCChair.GetHashCode();
      if (GCLevel != 0) hash ^= GCLevel.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) hash ^= Result.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (GCId != 0) {
        output.WriteRawTag(13);
        output.WriteSFixed32(GCId);
      }
      if (GCTable != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(GCTable);
      }
      if (GCChair != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(GCChair);
      }
      if (GCLevel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(GCLevel);
      }
      if (ErrorCode != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(ErrorMessage);
      }
      if (Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) {
        output.WriteRawTag(56);
        output.WriteEnum((int) Result);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (GCId != 0) {
        size += 1 + 4;
      }
      if (GCTable != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GCTable);
      }
      if (GCChair != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GCChair);
      }
      if (GCLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GCLevel);
      }
      if (ErrorCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Result);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CloseGuestCheckOutMsg other) {
      if (other == null) {
        return;
      }
      if (other.GCId != 0) {
        GCId = other.GCId;
      }
      if (other.GCTable != 0) {
        GCTable = other.GCTable;
      }
      if (other.GCChair != 0) {
        GCChair = other.GCChair;
      }
      if (other.GCLevel != 0) {
        GCLevel = other.GCLevel;
      }
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) {
        Result = other.Result;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 13: {
            GCId = input.ReadSFixed32();
            break;
          }
          case 16: {
            GCTable = input.ReadInt32();
            break;
          }
          case 24: {
            GCChair = input.ReadInt32();
            break;
          }
          case 32: {
            GCLevel = input.ReadInt32();
            break;
          }
          case 40: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 50: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 56: {
            Result = (global::PosServiceApi.MobileDllGrpc.V1.ReturnValue) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}
