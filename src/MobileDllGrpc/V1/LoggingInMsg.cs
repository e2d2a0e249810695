/*
 * Holds one logging request as a protobuf message of ten scalar fields (strings, int32 numbers and
 * a LoggingValue enum) and converts it to and from the protobuf wire format. Parsing enters
 * through Parser or MergeFrom(CodedInputStream), both of which hand control to InternalMergeFrom.
 * Writing goes through WriteTo into InternalWriteTo, and CalculateSize has to agree byte for byte
 * with what InternalWriteTo emits. Each field is left off the wire while it holds its default
 * (empty string, zero or MangerLogIn), and the same default checks drive GetHashCode and the
 * message-to-message MergeFrom. Tags the type does not recognise are kept in _unknownFields so
 * they survive a parse and re-write.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace PosServiceApi.MobileDllGrpc.V1 {

  /// <summary>
  /// The debugger shows each instance through ToString, so inspecting one displays its diagnostic
  /// JSON form rather than the type name.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class LoggingInMsg : pb::IMessage<LoggingInMsg>
      , pb::IBufferMessage {
    /// <summary>
    /// Fields read from the wire whose tags match no case in InternalMergeFrom; it stays null until
    /// the first such field arrives, which is why every use checks for null or goes through the
    /// static UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Shared parser: for each parse it builds a fresh all-default instance through the factory
    /// held in _parser, then fills it through InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LoggingInMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Selects entry 43 of the descriptor's message list; if the message types in that descriptor
      // were reordered, this index would pick a different message's metadata.
      get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    private static readonly pb::MessageParser<LoggingInMsg> _parser = new pb::MessageParser<LoggingInMsg>(() => new LoggingInMsg());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoggingInMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoggingInMsg(LoggingInMsg other) : this() {
      connectionString_ = other.connectionString_;
      terminalNr_ = other.terminalNr_;
      profitCenterNr_ = other.profitCenterNr_;
      stockCenterNr_ = other.stockCenterNr_;
      cashierNr_ = other.cashierNr_;
      loggingType_ = other.loggingType_;
      description_ = other.description_;
      qty_ = other.qty_;
      price_ = other.price_;
      tenantID_ = other.tenantID_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoggingInMsg Clone() {
      return new LoggingInMsg(this);
    }

    /// <summary>Field number for the "ConnectionString" field.</summary>
    public const int ConnectionStringFieldNumber = 1;
    /// <summary>
    /// Defaults to the empty string, and the setter rejects null, so the Length checks in the
    /// serialisation methods never meet a null.
    /// </summary>
    private string connectionString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ConnectionString {
      get { return connectionString_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, so a null assignment fails here
        // rather than later during writing or hashing.
        connectionString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TerminalNr" field.</summary>
    public const int TerminalNrFieldNumber = 2;
    /// <summary>
    /// Zero is the default and counts as unset: a zero TerminalNr is neither written, hashed nor
    /// merged.
    /// </summary>
    private int terminalNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TerminalNr {
      get { return terminalNr_; }
      set {
        terminalNr_ = value;
      }
    }

    /// <summary>Field number for the "ProfitCenterNr" field.</summary>
    public const int ProfitCenterNrFieldNumber = 3;
    private int profitCenterNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ProfitCenterNr {
      get { return profitCenterNr_; }
      set {
        profitCenterNr_ = value;
      }
    }

    /// <summary>Field number for the "StockCenterNr" field.</summary>
    public const int StockCenterNrFieldNumber = 4;
    private int stockCenterNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int StockCenterNr {
      get { return stockCenterNr_; }
      set {
        stockCenterNr_ = value;
      }
    }

    /// <summary>Field number for the "CashierNr" field.</summary>
    public const int CashierNrFieldNumber = 5;
    private string cashierNr_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CashierNr {
      get { return cashierNr_; }
      set {
        cashierNr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "LoggingType" field.</summary>
    public const int LoggingTypeFieldNumber = 6;
    /// <summary>
    /// MangerLogIn is the default and counts as unset, so a message holding it writes no field 6
    /// and a reader cannot tell it from one that never set the field.
    /// </summary>
    private global::PosServiceApi.MobileDllGrpc.V1.LoggingValue loggingType_ = global::PosServiceApi.MobileDllGrpc.V1.LoggingValue.MangerLogIn;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::PosServiceApi.MobileDllGrpc.V1.LoggingValue LoggingType {
      get { return loggingType_; }
      set {
        // C# enums accept any integer, so values not named in LoggingValue are stored and written
        // unchanged.
        loggingType_ = value;
      }
    }

    /// <summary>Field number for the "Description" field.</summary>
    public const int DescriptionFieldNumber = 7;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Qty" field.</summary>
    public const int QtyFieldNumber = 8;
    /// <summary>
    /// Quantity and price are carried as text; nothing here parses or checks them as numbers.
    /// </summary>
    private string qty_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Qty {
      get { return qty_; }
      set {
        qty_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Price" field.</summary>
    public const int PriceFieldNumber = 9;
    private string price_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Price {
      get { return price_; }
      set {
        price_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TenantID" field.</summary>
    public const int TenantIDFieldNumber = 10;
    private string tenantID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TenantID {
      get { return tenantID_; }
      set {
        tenantID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast yields null for null or for any other type, and the typed overload answers
      // null with false.
      return Equals(other as LoggingInMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LoggingInMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings compare by ordinal value with ==, numbers and the enum by value; the first
      // differing field ends the comparison.
      if (ConnectionString != other.ConnectionString) return false;
      if (TerminalNr != other.TerminalNr) return false;
      if (ProfitCenterNr != other.ProfitCenterNr) return false;
      if (StockCenterNr != other.StockCenterNr) return false;
      if (CashierNr != other.CashierNr) return false;
      if (LoggingType != other.LoggingType) return false;
      if (Description != other.Description) return false;
      if (Qty != other.Qty) return false;
      if (Price != other.Price) return false;
      if (TenantID != other.TenantID) return false;
      // Unknown fields take part, so two messages equal in every known field still differ if only
      // one carried an extra field from the wire.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only fields off their default; for example a message with only
      // TerminalNr = 5 hashes to 1 ^ 5 = 4, since an int's hash code is its own value.
      int hash = 1;
      if (ConnectionString.Length != 0) hash ^= ConnectionString.GetHashCode();
      if (TerminalNr != 0) hash ^= TerminalNr.GetHashCode();
      if (ProfitCenterNr != 0) hash ^= ProfitCenterNr.GetHashCode();
      if (StockCenterNr != 0) hash ^= StockCenterNr.GetHashCode();
      if (CashierNr.Length != 0) hash ^= CashierNr.GetHashCode();
      if (LoggingType != global::PosServiceApi.MobileDllGrpc.V1.LoggingValue.MangerLogIn) hash ^= LoggingType.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      if (Qty.Length != 0) hash ^= Qty.GetHashCode();
      if (Price.Length != 0) hash ^= Price.GetHashCode();
      if (TenantID.Length != 0) hash ^= TenantID.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON that also reflects unknown fields, meant for logs and debugging rather than
      // for exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes back into InternalWriteTo through the buffer-based writer.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is the field number shifted left three bits plus the wire type: ConnectionString
      // is field 1, length-delimited type 2, so (1 << 3) | 2 = 10.
      if (ConnectionString.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ConnectionString);
      }
      if (TerminalNr != 0) {
        // Tag 16 = (2 << 3) | 0, the varint wire type used for int32 values.
        output.WriteRawTag(16);
        // A negative int32 is written as a ten-byte varint, since the sign extends it to 64 bits.
        output.WriteInt32(TerminalNr);
      }
      if (ProfitCenterNr != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ProfitCenterNr);
      }
      if (StockCenterNr != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(StockCenterNr);
      }
      if (CashierNr.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CashierNr);
      }
      if (LoggingType != global::PosServiceApi.MobileDllGrpc.V1.LoggingValue.MangerLogIn) {
        // Tag 48 = (6 << 3) | 0; the enum goes out as a varint of its integer value.
        output.WriteRawTag(48);
        output.WriteEnum((int) LoggingType);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Description);
      }
      if (Qty.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Qty);
      }
      if (Price.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Price);
      }
      if (TenantID.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(TenantID);
      }
      // Unknown fields go after all known ones, so a message parsed and re-written keeps data it
      // did not understand.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each present field adds 1 for its tag (every tag here is below 128, so one byte) plus its
      // payload; for example only TerminalNr = 300 gives 1 + 2 = 3 bytes, because 300 needs two
      // varint bytes.
      int size = 0;
      if (ConnectionString.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "abc" costs 1 + 3
        // and the whole field 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionString);
      }
      if (TerminalNr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TerminalNr);
      }
      if (ProfitCenterNr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ProfitCenterNr);
      }
      if (StockCenterNr != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StockCenterNr);
      }
      if (CashierNr.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CashierNr);
      }
      if (LoggingType != global::PosServiceApi.MobileDllGrpc.V1.LoggingValue.MangerLogIn) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) LoggingType);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      if (Qty.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Qty);
      }
      if (Price.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Price);
      }
      if (TenantID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TenantID);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LoggingInMsg other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a field cannot be reset to its default through
      // MergeFrom; an empty ConnectionString in other leaves this one as it was.
      if (other.ConnectionString.Length != 0) {
        ConnectionString = other.ConnectionString;
      }
      if (other.TerminalNr != 0) {
        TerminalNr = other.TerminalNr;
      }
      if (other.ProfitCenterNr != 0) {
        ProfitCenterNr = other.ProfitCenterNr;
      }
      if (other.StockCenterNr != 0) {
        StockCenterNr = other.StockCenterNr;
      }
      if (other.CashierNr.Length != 0) {
        CashierNr = other.CashierNr;
      }
      if (other.LoggingType != global::PosServiceApi.MobileDllGrpc.V1.LoggingValue.MangerLogIn) {
        LoggingType = other.LoggingType;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
      if (other.Qty.Length != 0) {
        Qty = other.Qty;
      }
      if (other.Price.Length != 0) {
        Price = other.Price;
      }
      if (other.TenantID.Length != 0) {
        TenantID = other.TenantID;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands the stream to InternalMergeFrom, which merges into the current values
      // instead of clearing them first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; fields absent from the input
      // keep whatever this instance already held.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case below, including a known field number arriving with an
            // unexpected wire type, is kept in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field occurs more than once, each read replaces the previous value, so the last
            // occurrence on the wire wins.
            ConnectionString = input.ReadString();
            break;
          }
          case 16: {
            TerminalNr = input.ReadInt32();
            break;
          }
          case 24: {
            ProfitCenterNr = input.ReadInt32();
            break;
          }
          case 32: {
            StockCenterNr = input.ReadInt32();
            break;
          }
          case 42: {
            CashierNr = input.ReadString();
            break;
          }
          case 48: {
            // The number read is cast without checking that it names a LoggingValue, so
            // unrecognised values are kept as they are.
            LoggingType = (global::PosServiceApi.MobileDllGrpc.V1.LoggingValue) input.ReadEnum();
            break;
          }
          case 58: {
            Description = input.ReadString();
            break;
          }
          case 66: {
            Qty = input.ReadString();
            break;
          }
          case 74: {
            Price = input.ReadString();
            break;
          }
          case 82: {
            TenantID = input.ReadString();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
