using System.CodeDom.Compiler;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace PosServiceApi.MobileDllGrpc.V1 {
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class OpenSalesOrderInMsg : pb::IMessage<OpenSalesOrderInMsg>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<OpenSalesOrderInMsg> _parser = new pb::MessageParser<OpenSalesOrderInMsg>(() => new OpenSalesOrderInMsg());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public static pb::MessageParser<OpenSalesOrderInMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public OpenSalesOrderInMsg() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public OpenSalesOrderInMsg(OpenSalesOrderInMsg other) : this() {
      connectionString_ = other.connectionString_;
      terminalNr_ = other.terminalNr_;
      profitCenterNr_ = other.profitCenterNr_;
      stockCenterNr_ = other.stockCenterNr_;
      cashierNr_ = other.cashierNr_;
      orderID_ = other.orderID_;
      numberOfCustomer_ = other.numberOfCustomer_;
      tenantID_ = other.tenantID_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public OpenSalesOrderInMsg Clone() {
      return new OpenSalesOrderInMsg(this);
    }

    /// <summary>Field number for the "ConnectionString" field.</summary>
    public const int ConnectionStringFieldNumber = 1;
    private string connectionString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public string ConnectionString {
      get { return connectionString_; }
      set {
        connectionString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TerminalNr" field.</summary>
    public const int TerminalNrFieldNumber = 2;
    private int terminalNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int TerminalNr {
      get { return terminalNr_; }
      set {
        terminalNr_ = value;
      }
    }

    /// <summary>Field number for the "ProfitCenterNr" field.</summary>
    public const int ProfitCenterNrFieldNumber = 3;
    private int profitCenterNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int ProfitCenterNr {
      get { return profitCenterNr_; }
      set {
        profitCenterNr_ = value;
      }
    }

    /// <summary>Field number for the "StockCenterNr" field.</summary>
    public const int StockCenterNrFieldNumber = 4;
    private int stockCenterNr_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int StockCenterNr {
      get { return stockCenterNr_; }
      set {
        stockCenterNr_ = value;
      }
    }

    /// <summary>Field number for the "CashierNr" field.</summary>
    public const int CashierNrFieldNumber = 5;
    private string cashierNr_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public string CashierNr {
      get { return cashierNr_; }
      set {
        cashierNr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "OrderID" field.</summary>
    public const int OrderIDFieldNumber = 6;
    private int orderID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int OrderID {
      get { return orderID_; }
      set {
        orderID_ = value;
      }
    }

    /// <summary>Field number for the "NumberOfCustomer" field.</summary>
    public const int NumberOfCustomerFieldNumber = 7;
    private int numberOfCustomer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int NumberOfCustomer {
      get { return numberOfCustomer_; }
      set {
        numberOfCustomer_ = value;
      }
    }

    /// <summary>Field number for the "TenantID" field.</summary>
    public const int TenantIDFieldNumber = 8;
    private string tenantID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public string TenantID {
      get { return tenantID_; }
      set {
        tenantID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as OpenSalesOrderInMsg);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public bool Equals(OpenSalesOrderInMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ConnectionString != other.ConnectionString) return false;
      if (TerminalNr != other.TerminalNr) return false;
      if (ProfitCenterNr != other.ProfitCenterNr) return false;
      if (StockCenterNr != other.StockCenterNr) return false;
      if (CashierNr != other.CashierNr) return false;
      if (OrderID != other.OrderID) return false;
      if (NumberOfCustomer != other.NumberOfCustomer) return false;
      if (TenantID != other.TenantID) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (ConnectionString.Length != 0) hash ^= ConnectionString.GetHashCode();
      if (TerminalNr != 0) hash ^= TerminalNr.GetHashCode();
      if (ProfitCenterNr != 0) hash ^= ProfitCenterNr.GetHashCode();
      if (StockCenterNr != 0) hash ^= StockCenterNr.GetHashCode();
      if (CashierNr.Length != 0) hash ^= CashierNr.GetHashCode();
      if (OrderID != 0) hash ^= OrderID.GetHashCode();
      if (NumberOfCustomer != 0) hash ^= NumberOfCustomer.GetHashCode();
      if (TenantID.Length != 0) hash ^= TenantID.GetHashCode();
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
      if (ConnectionString.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ConnectionString);
      }
      if (TerminalNr != 0) {
        output.WriteRawTag(16);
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
      if (OrderID != 0) {
        output.WriteRawTag(53);
        output.WriteSFixed32(OrderID);
      }
      if (NumberOfCustomer != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(NumberOfCustomer);
      }
      if (TenantID.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(TenantID);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ConnectionString.Length != 0) {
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
      if (OrderID != 0) {
        size += 1 + 4;
      }
      if (NumberOfCustomer != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfCustomer);
      }
      if (TenantID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TenantID);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(OpenSalesOrderInMsg other) {
      if (other == null) {
        return;
      }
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
      if (other.OrderID != 0) {
        OrderID = other.OrderID;
      }
      if (other.NumberOfCustomer != 0) {
        NumberOfCustomer = other.NumberOfCustomer;
      }
      if (other.TenantID.Length != 0) {
        TenantID = other.TenantID;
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
          case 10: {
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
          case 53: {
            OrderID = input.ReadSFixed32();
            break;
          }
          case 56: {
            NumberOfCustomer = input.ReadInt32();
            break;
          }
          case 66: {
            TenantID = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
