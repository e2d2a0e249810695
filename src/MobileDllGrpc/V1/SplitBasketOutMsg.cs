/*
 * Carries two lists of SalesBasketItems messages together with two amount strings, a currency
 * name, an error code and message, and a ReturnValue result, and converts them to and from the
 * protobuf wire format. Parsing goes through Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writing goes through WriteTo into InternalWriteTo. The per-list codecs
 * supply the tag for each list, so writing, sizing and parsing stay in step. Scalar fields are
 * left off the wire while at their default (empty string, zero or IsOk). Lists are written element
 * by element and merged by appending, while scalars merge by overwriting. Unrecognised tags are
 * kept in _unknownFields.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
namespace PosServiceApi.MobileDllGrpc.V1 {

  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class SplitBasketOutMsg : pb::IMessage<SplitBasketOutMsg>
      , pb::IBufferMessage {
    /// <summary>
    /// Stays null until a tag with no case in InternalMergeFrom is read; every use checks for null
    /// or goes through the static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<SplitBasketOutMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Selects entry 42 of the descriptor's message list; reordering the message types there
      // would make this index pick another message's metadata.
      get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    /// <summary>
    /// The factory builds a fresh instance with empty lists for every parse.
    /// </summary>
    private static readonly pb::MessageParser<SplitBasketOutMsg> _parser = new pb::MessageParser<SplitBasketOutMsg>(() => new SplitBasketOutMsg());
    /// <summary>Field number for the "JournalItems1" field.</summary>
    public const int JournalItems1FieldNumber = 1;
    /// <summary>
    /// Codec bound to tag 10 = (1 &lt;&lt; 3) | 2: each element is its own length-delimited entry,
    /// and InternalWriteTo, CalculateSize and InternalMergeFrom all use this codec, so they agree
    /// on the tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> _repeated_journalItems1_codec
        = pb::FieldCodec.ForMessage(10, global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems.Parser);
    /// <summary>
    /// There is no setter; callers change the contents in place, and the field is reassigned only
    /// in the copy constructor.
    /// </summary>
    private readonly pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> journalItems1_ = new pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> JournalItems1 {
      get { return journalItems1_; }
    }

    /// <summary>Field number for the "JournalItems2" field.</summary>
    public const int JournalItems2FieldNumber = 2;
    /// <summary>
    /// Tag 18 = (2 &lt;&lt; 3) | 2, the length-delimited form for the second list.
    /// </summary>
    private static readonly pb::FieldCodec<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> _repeated_journalItems2_codec
        = pb::FieldCodec.ForMessage(18, global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems.Parser);
    private readonly pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> journalItems2_ = new pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> JournalItems2 {
      get { return journalItems2_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SplitBasketOutMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SplitBasketOutMsg(SplitBasketOutMsg other) : this() {
      // RepeatedField.Clone also clones message elements, so editing an item in the copy leaves
      // the source's items untouched.
      journalItems1_ = other.journalItems1_.Clone();
      journalItems2_ = other.journalItems2_.Clone();
      amountDue1_ = other.amountDue1_;
      amountDue2_ = other.amountDue2_;
      currencyName_ = other.currencyName_;
      errorCode_ = other.errorCode_;
      errorMessage_ = other.errorMessage_;
      result_ = other.result_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public SplitBasketOutMsg Clone() {
      return new SplitBasketOutMsg(this);
    }

    /// <summary>Field number for the "AmountDue1" field.</summary>
    public const int AmountDue1FieldNumber = 3;
    private string amountDue1_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AmountDue1 {
      get { return amountDue1_; }
      set {
        amountDue1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "AmountDue2" field.</summary>
    public const int AmountDue2FieldNumber = 4;
    private string amountDue2_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AmountDue2 {
      get { return amountDue2_; }
      set {
        amountDue2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "CurrencyName" field.</summary>
    public const int CurrencyNameFieldNumber = 5;
    private string currencyName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CurrencyName {
      get { return currencyName_; }
      set {
        currencyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ErrorCode" field.</summary>
    public const int ErrorCodeFieldNumber = 6;
    /// <summary>
    /// Zero is the default and counts as unset, so an ErrorCode of 0 is never written, hashed or
    /// merged.
    /// </summary>
    private int errorCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 7;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Result" field.</summary>
    public const int ResultFieldNumber = 8;
    /// <summary>
    /// IsOk is the default and counts as unset: a result of IsOk writes no field 8, and a missing
    /// field 8 reads back as IsOk.
    /// </summary>
    private global::PosServiceApi.MobileDllGrpc.V1.ReturnValue result_ = global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PosServiceApi.MobileDllGrpc.V1.ReturnValue Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as SplitBasketOutMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(SplitBasketOutMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality requires the same count and equal elements in the same order.
      if(!journalItems1_.Equals(other.journalItems1_)) return false;
      if(!journalItems2_.Equals(other.journalItems2_)) return false;
      if (AmountDue1 != other.AmountDue1) return false;
      if (AmountDue2 != other.AmountDue2) return false;
      if (CurrencyName != other.CurrencyName) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      if (Result != other.Result) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Both lists always enter the hash, empty or not, while each scalar enters only when off its
      // default.
      hash ^= journalItems1_.GetHashCode();
      hash ^= journalItems2_.GetHashCode();
      if (AmountDue1.Length != 0) hash ^= AmountDue1.GetHashCode();
      if (AmountDue2.Length != 0) hash ^= AmountDue2.GetHashCode();
      if (CurrencyName.Length != 0) hash ^= CurrencyName.GetHashCode();
      if (ErrorCode != 0) hash ^= ErrorCode.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) hash ^= Result.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each element is written as its own tag-10 entry with a length prefix, and an empty list
      // writes nothing; lists go first, then scalars in field-number order.
      journalItems1_.WriteTo(ref output, _repeated_journalItems1_codec);
      journalItems2_.WriteTo(ref output, _repeated_journalItems2_codec);
      if (AmountDue1.Length != 0) {
        // Tag 26 = (3 << 3) | 2 for the length-delimited string.
        output.WriteRawTag(26);
        output.WriteString(AmountDue1);
      }
      if (AmountDue2.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(AmountDue2);
      }
      if (CurrencyName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CurrencyName);
      }
      if (ErrorCode != 0) {
        // A negative ErrorCode is written as a ten-byte varint, since int32 values are
        // sign-extended to 64 bits.
        output.WriteRawTag(48);
        output.WriteInt32(ErrorCode);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ErrorMessage);
      }
      if (Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) {
        // Tag 64 = (8 << 3) | 0; the result goes out as a varint of its integer value.
        output.WriteRawTag(64);
        output.WriteEnum((int) Result);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, so data this type did not recognise survives a parse and
        // re-write.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // The list size includes a tag byte and a length prefix for each element; for example two
      // items with 5-byte bodies cost 2 × (1 + 1 + 5) = 14.
      size += journalItems1_.CalculateSize(_repeated_journalItems1_codec);
      size += journalItems2_.CalculateSize(_repeated_journalItems2_codec);
      if (AmountDue1.Length != 0) {
        // One tag byte plus the length prefix and UTF-8 bytes; an AmountDue1 of "12.50" costs 1 +
        // 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AmountDue1);
      }
      if (AmountDue2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AmountDue2);
      }
      if (CurrencyName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrencyName);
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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(SplitBasketOutMsg other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Items from other are appended after the existing ones rather than replacing them, so
      // merging the same message twice doubles the list.
      journalItems1_.Add(other.journalItems1_);
      journalItems2_.Add(other.journalItems2_);
      if (other.AmountDue1.Length != 0) {
        AmountDue1 = other.AmountDue1;
      }
      if (other.AmountDue2.Length != 0) {
        AmountDue2 = other.AmountDue2;
      }
      if (other.CurrencyName.Length != 0) {
        CurrencyName = other.CurrencyName;
      }
      // Only a non-zero ErrorCode overwrites, so a merge can never clear an existing error code
      // back to zero.
      if (other.ErrorCode != 0) {
        ErrorCode = other.ErrorCode;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.Result != global::PosServiceApi.MobileDllGrpc.V1.ReturnValue.IsOk) {
        Result = other.Result;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands the stream to InternalMergeFrom, which adds to the current lists
      // rather than clearing them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, ending the loop; scalars absent from the input keep
      // their current values.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags without a case, including a known field number with an unexpected wire type,
            // are stored as unknown fields instead of failing.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 occurrence parses one element and appends it, so list entries may be
            // interleaved with other fields on the wire and still arrive in order.
            journalItems1_.AddEntriesFrom(ref input, _repeated_journalItems1_codec);
            break;
          }
          case 18: {
            journalItems2_.AddEntriesFrom(ref input, _repeated_journalItems2_codec);
            break;
          }
          case 26: {
            // A repeated scalar field replaces the earlier value, so the last occurrence wins.
            AmountDue1 = input.ReadString();
            break;
          }
          case 34: {
            AmountDue2 = input.ReadString();
            break;
          }
          case 42: {
            CurrencyName = input.ReadString();
            break;
          }
          case 48: {
            ErrorCode = input.ReadInt32();
            break;
          }
          case 58: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 64: {
            // The number is cast without checking that it names a ReturnValue, so unrecognised
            // values are kept unchanged.
            Result = (global::PosServiceApi.MobileDllGrpc.V1.ReturnValue) input.ReadEnum();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
