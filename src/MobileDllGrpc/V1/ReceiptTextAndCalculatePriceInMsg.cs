/*
 * Defines two protobuf message types for the PosServiceApi.MobileDllGrpc.V1 gRPC service:
 * ReceiptText, which holds one string and two int values, and CalculatePriceInMsg, which holds two
 * lists of nested messages plus a set of string and int values. Each type turns itself into
 * protobuf wire bytes through InternalWriteTo and is rebuilt from bytes by InternalMergeFrom,
 * which reads tags and dispatches on them. CalculateSize must give the same byte count that
 * InternalWriteTo writes. Values left at their default (0 or "") are never written, so they cannot
 * be told apart from absent values. Tags the code does not recognise are kept in _unknownFields
 * and written back out, so a round trip does not lose them.
 */
#pragma warning disable 0414, 1591, 8981

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace PosServiceApi.MobileDllGrpc.V1 {
	/// <summary>
	/// Holds one line of text with two int values, Bold and UnderLine, and handles its own cloning,
	/// equality, sizing, writing and parsing.
	/// </summary>
	[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
	public sealed class ReceiptText : pb::IMessage<ReceiptText>
	    , pb::IBufferMessage
	{
		/// <summary>
		/// One shared parser for the type; its factory gives each parse a fresh empty instance to
		/// fill through MergeFrom.
		/// </summary>
		private static readonly pb::MessageParser<ReceiptText> _parser = new pb::MessageParser<ReceiptText>(() => new ReceiptText());
		/// <summary>
		/// Stays null until a tag not handled in InternalMergeFrom is read; every method that uses
		/// it checks for null first or goes through the static UnknownFieldSet helpers.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>
		/// Field numbers from the message schema; each wire tag below is (number &lt;&lt; 3) | wire
		/// type, so Text is 1&lt;&lt;3|2 = 10, Bold is 2&lt;&lt;3|0 = 16 and UnderLine is
		/// 3&lt;&lt;3|0 = 24.
		/// </summary>
		public const int TextFieldNumber = 1;
		public const int BoldFieldNumber = 2;
		private int bold_;
		public const int UnderLineFieldNumber = 3;
		private int underLine_;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<ReceiptText> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Index 14 in the service's reflection descriptor list; it has to point at this
			// message's entry, or reflection and JSON formatting will describe the wrong fields.
			get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[14]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public ReceiptText() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public ReceiptText(ReceiptText other) : this() {
			text_ = other.text_;
			bold_ = other.bold_;
			underLine_ = other.underLine_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public ReceiptText Clone() {
			return new ReceiptText(this);
		}

		private string text_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string Text {
			get { return text_; }
			set {
				// Null is rejected with an ArgumentNullException, so text_ is never null and the
				// Length checks in the other methods can use it directly.
				text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Bold {
			get { return bold_; }
			set {
				bold_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int UnderLine {
			get { return underLine_; }
			set {
				underLine_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			return Equals(other as ReceiptText);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(ReceiptText other) {
			// A null argument is unequal and the same instance is equal; otherwise every field is
			// compared, and the static object.Equals call at the end treats two null unknown-field
			// sets as equal.
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (Text != other.Text) return false;
			if (Bold != other.Bold) return false;
			if (UnderLine != other.UnderLine) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			// Starts at 1 and XORs in only non-default values, so an instance with every field at
			// its default hashes to 1 (plus any unknown fields), in line with Equals.
			int hash = 1;
			if (Text.Length != 0) hash ^= Text.GetHashCode();
			if (Bold != 0) hash ^= Bold.GetHashCode();
			if (UnderLine != 0) hash ^= UnderLine.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			// Returns the message as JSON text, meant for logs and the debugger display.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output) {
			// Goes through WriteRawMessage, which in turn calls InternalWriteTo below with a write
			// context over the stream.
			output.WriteRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			// Fields are written in ascending field-number order, each only when it is
			// non-default; an empty Text produces no bytes at all.
			if (Text.Length != 0) {
				output.WriteRawTag(10);
				output.WriteString(Text);
			}
			if (Bold != 0) {
				// Bold is written as a varint after tag 16; a value such as 5 takes one byte, and
				// any negative value takes ten.
				output.WriteRawTag(16);
				output.WriteInt32(Bold);
			}
			if (UnderLine != 0) {
				output.WriteRawTag(24);
				output.WriteInt32(UnderLine);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			// Must match InternalWriteTo exactly. Each tag costs 1 byte because all field numbers
			// here are below 16. Example: Text "abc" and Bold 5 give (1 + 1 length byte + 3) + (1
			// + 1) = 7.
			int size = 0;
			if (Text.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
			}
			if (Bold != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Bold);
			}
			if (UnderLine != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(UnderLine);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(ReceiptText other) {
			// A null source is ignored. Only non-default source values overwrite this instance, so
			// a merge can never reset Bold to 0 or Text to "".
			if (other == null) {
				return;
			}
			if (other.Text.Length != 0) {
				Text = other.Text;
			}
			if (other.Bold != 0) {
				Bold = other.Bold;
			}
			if (other.UnderLine != 0) {
				UnderLine = other.UnderLine;
			}
			// Adds the source's unknown fields to this instance's own; the result stays null when
			// both are null.
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
			input.ReadRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// ReadTag returns 0 at the end of the input, which ends the loop; if a field appears
			// more than once, the value read last is the one kept.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Any tag not matched below, including a known field number that arrives
						// with an unexpected wire type, is stored as an unknown field instead of
						// failing the parse.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10: {
						// Assigning through the property keeps the non-null rule; ReadString gives
						// "" for a zero-length string and never null.
						Text = input.ReadString();
						break;
					}
					case 16: {
						Bold = input.ReadInt32();
						break;
					}
					case 24: {
						UnderLine = input.ReadInt32();
						break;
					}
				}
			}
		}

	}

	/// <summary>
	/// Request message carrying two item lists and a set of numbers, flags and strings; it follows
	/// the same write, size, merge and parse scheme as ReceiptText.
	/// </summary>
	[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
	public sealed class CalculatePriceInMsg : pb::IMessage<CalculatePriceInMsg>
	    , pb::IBufferMessage
	{
		private static readonly pb::MessageParser<CalculatePriceInMsg> _parser = new pb::MessageParser<CalculatePriceInMsg>(() => new CalculatePriceInMsg());
		/// <summary>
		/// Null until an unrecognised tag is parsed; tags read this way are written back after all
		/// known fields.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>
		/// Fields 1 and 2 are repeated message lists; the int and string fields take tags 26 to
		/// 122. Every field here has a single-byte tag, because all field numbers are at most 15.
		/// </summary>
		public const int OrderItemsFieldNumber = 1;
		public const int JournalItemsFieldNumber = 2;
		public const int ConnectionStringFieldNumber = 3;
		public const int TerminalNrFieldNumber = 4;
		private int terminalNr_;
		public const int ProfitCenterNrFieldNumber = 5;
		private int profitCenterNr_;
		public const int StockCenterNrFieldNumber = 6;
		private int stockCenterNr_;
		public const int CashierNrFieldNumber = 7;
		public const int CustomerNrFieldNumber = 8;
		public const int IsRemoveCustomerNrFieldNumber = 9;
		private int isRemoveCustomerNr_;
		public const int TrainingFieldNumber = 10;
		private int training_;
		public const int TakeAwayFieldNumber = 11;
		private int takeAway_;
		public const int NumberOfCustomerFieldNumber = 12;
		private int numberOfCustomer_;
		public const int AddVATFieldNumber = 13;
		private int addVAT_;
		public const int POSStateFieldNumber = 14;
		public const int TenantIDFieldNumber = 15;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pb::MessageParser<CalculatePriceInMsg> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public static pbr::MessageDescriptor Descriptor {
			// Index 15 in the same descriptor list, the entry that follows ReceiptText's index 14.
			get { return global::PosServiceApi.MobileDllGrpc.V1.MobileDllServiceReflection.Descriptor.MessageTypes[15]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public CalculatePriceInMsg() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public CalculatePriceInMsg(CalculatePriceInMsg other) : this() {
			// Clone gives the copy its own lists, so adding to or removing from one instance's
			// lists does not change the other's.
			orderItems_ = other.orderItems_.Clone();
			journalItems_ = other.journalItems_.Clone();
			connectionString_ = other.connectionString_;
			terminalNr_ = other.terminalNr_;
			profitCenterNr_ = other.profitCenterNr_;
			stockCenterNr_ = other.stockCenterNr_;
			cashierNr_ = other.cashierNr_;
			customerNr_ = other.customerNr_;
			isRemoveCustomerNr_ = other.isRemoveCustomerNr_;
			training_ = other.training_;
			takeAway_ = other.takeAway_;
			numberOfCustomer_ = other.numberOfCustomer_;
			addVAT_ = other.addVAT_;
			pOSState_ = other.pOSState_;
			tenantID_ = other.tenantID_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public CalculatePriceInMsg Clone() {
			return new CalculatePriceInMsg(this);
		}

		/// <summary>
		/// Codec for list field 1; 10 is 1&lt;&lt;3|2, the length-delimited tag that comes before
		/// each encoded NewItems element.
		/// </summary>
		private static readonly pb::FieldCodec<global::PosServiceApi.MobileDllGrpc.V1.NewItems> _repeated_orderItems_codec
		    = pb::FieldCodec.ForMessage(10, global::PosServiceApi.MobileDllGrpc.V1.NewItems.Parser);
		/// <summary>
		/// The list is readonly and created with the instance, so it is never null; the property
		/// has no setter, and callers change the list in place.
		/// </summary>
		private readonly pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.NewItems> orderItems_ = new pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.NewItems>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.NewItems> OrderItems {
			get { return orderItems_; }
		}

		/// <summary>
		/// Codec for list field 2; 18 is 2&lt;&lt;3|2, the length-delimited tag used for each
		/// SalesBasketItems element.
		/// </summary>
		private static readonly pb::FieldCodec<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> _repeated_journalItems_codec
		    = pb::FieldCodec.ForMessage(18, global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems.Parser);
		private readonly pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> journalItems_ = new pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems>();
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public pbc::RepeatedField<global::PosServiceApi.MobileDllGrpc.V1.SalesBasketItems> JournalItems {
			get { return journalItems_; }
		}

		private string connectionString_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string ConnectionString {
			get { return connectionString_; }
			set {
				// Same null rule as ReceiptText.Text: the field starts as "" and a null assignment
				// throws, so the Length checks elsewhere are safe.
				connectionString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int TerminalNr {
			get { return terminalNr_; }
			set {
				terminalNr_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int ProfitCenterNr {
			get { return profitCenterNr_; }
			set {
				profitCenterNr_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int StockCenterNr {
			get { return stockCenterNr_; }
			set {
				stockCenterNr_ = value;
			}
		}

		private string cashierNr_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string CashierNr {
			get { return cashierNr_; }
			set {
				cashierNr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		private string customerNr_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string CustomerNr {
			get { return customerNr_; }
			set {
				customerNr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int IsRemoveCustomerNr {
			get { return isRemoveCustomerNr_; }
			set {
				isRemoveCustomerNr_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int Training {
			get { return training_; }
			set {
				training_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int TakeAway {
			get { return takeAway_; }
			set {
				takeAway_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int NumberOfCustomer {
			get { return numberOfCustomer_; }
			set {
				numberOfCustomer_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int AddVAT {
			get { return addVAT_; }
			set {
				addVAT_ = value;
			}
		}

		private string pOSState_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string POSState {
			get { return pOSState_; }
			set {
				pOSState_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		private string tenantID_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public string TenantID {
			get { return tenantID_; }
			set {
				tenantID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override bool Equals(object other) {
			return Equals(other as CalculatePriceInMsg);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public bool Equals(CalculatePriceInMsg other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// RepeatedField equality compares the two lists element by element and in order, so
			// the same items in a different order make the messages unequal.
			if(!orderItems_.Equals(other.orderItems_)) return false;
			if(!journalItems_.Equals(other.journalItems_)) return false;
			if (ConnectionString != other.ConnectionString) return false;
			if (TerminalNr != other.TerminalNr) return false;
			if (ProfitCenterNr != other.ProfitCenterNr) return false;
			if (StockCenterNr != other.StockCenterNr) return false;
			if (CashierNr != other.CashierNr) return false;
			if (CustomerNr != other.CustomerNr) return false;
			if (IsRemoveCustomerNr != other.IsRemoveCustomerNr) return false;
			if (Training != other.Training) return false;
			if (TakeAway != other.TakeAway) return false;
			if (NumberOfCustomer != other.NumberOfCustomer) return false;
			if (AddVAT != other.AddVAT) return false;
			if (POSState != other.POSState) return false;
			if (TenantID != other.TenantID) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override int GetHashCode() {
			int hash = 1;
			// The list hashes are XORed in without a check, because an empty list still has a
			// well-defined hash.
			hash ^= orderItems_.GetHashCode();
			hash ^= journalItems_.GetHashCode();
			if (ConnectionString.Length != 0) hash ^= ConnectionString.GetHashCode();
			if (TerminalNr != 0) hash ^= TerminalNr.GetHashCode();
			if (ProfitCenterNr != 0) hash ^= ProfitCenterNr.GetHashCode();
			if (StockCenterNr != 0) hash ^= StockCenterNr.GetHashCode();
			if (CashierNr.Length != 0) hash ^= CashierNr.GetHashCode();
			if (CustomerNr.Length != 0) hash ^= CustomerNr.GetHashCode();
			if (IsRemoveCustomerNr != 0) hash ^= IsRemoveCustomerNr.GetHashCode();
			if (Training != 0) hash ^= Training.GetHashCode();
			if (TakeAway != 0) hash ^= TakeAway.GetHashCode();
			if (NumberOfCustomer != 0) hash ^= NumberOfCustomer.GetHashCode();
			if (AddVAT != 0) hash ^= AddVAT.GetHashCode();
			if (POSState.Length != 0) hash ^= POSState.GetHashCode();
			if (TenantID.Length != 0) hash ^= TenantID.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public override string ToString() {
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void WriteTo(pb::CodedOutputStream output) {
			output.WriteRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
			// Writes each list element with its codec's tag and length prefix, so an empty list
			// adds no bytes; the lists go first, matching field numbers 1 and 2.
			orderItems_.WriteTo(ref output, _repeated_orderItems_codec);
			journalItems_.WriteTo(ref output, _repeated_journalItems_codec);
			if (ConnectionString.Length != 0) {
				// Tag 26 is 3<<3|2, a length-delimited string for ConnectionString.
				output.WriteRawTag(26);
				output.WriteString(ConnectionString);
			}
			if (TerminalNr != 0) {
				// Tag 32 is 4<<3|0, a varint; the int fields after it follow the same pattern,
				// through tag 104 for field 13.
				output.WriteRawTag(32);
				output.WriteInt32(TerminalNr);
			}
			if (ProfitCenterNr != 0) {
				output.WriteRawTag(40);
				output.WriteInt32(ProfitCenterNr);
			}
			if (StockCenterNr != 0) {
				output.WriteRawTag(48);
				output.WriteInt32(StockCenterNr);
			}
			if (CashierNr.Length != 0) {
				output.WriteRawTag(58);
				output.WriteString(CashierNr);
			}
			if (CustomerNr.Length != 0) {
				output.WriteRawTag(66);
				output.WriteString(CustomerNr);
			}
			if (IsRemoveCustomerNr != 0) {
				output.WriteRawTag(72);
				output.WriteInt32(IsRemoveCustomerNr);
			}
			if (Training != 0) {
				output.WriteRawTag(80);
				output.WriteInt32(Training);
			}
			if (TakeAway != 0) {
				// TakeAway alone uses wire type 5: tag 93 is 11<<3|5, and its value is written as
				// a fixed four-byte signed integer instead of a varint.
				output.WriteRawTag(93);
				output.WriteSFixed32(TakeAway);
			}
			if (NumberOfCustomer != 0) {
				output.WriteRawTag(96);
				output.WriteInt32(NumberOfCustomer);
			}
			if (AddVAT != 0) {
				output.WriteRawTag(104);
				output.WriteInt32(AddVAT);
			}
			if (POSState.Length != 0) {
				// Tags 114 (14<<3|2) and 122 (15<<3|2) carry the last two strings, POSState and
				// TenantID.
				output.WriteRawTag(114);
				output.WriteString(POSState);
			}
			if (TenantID.Length != 0) {
				output.WriteRawTag(122);
				output.WriteString(TenantID);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(ref output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public int CalculateSize() {
			int size = 0;
			// Each list adds, for every element, one tag byte, the length prefix and the element's
			// own size; an empty list adds 0.
			size += orderItems_.CalculateSize(_repeated_orderItems_codec);
			size += journalItems_.CalculateSize(_repeated_journalItems_codec);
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
			if (CustomerNr.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(CustomerNr);
			}
			if (IsRemoveCustomerNr != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsRemoveCustomerNr);
			}
			if (Training != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(Training);
			}
			if (TakeAway != 0) {
				// A fixed 1 tag byte plus 4 value bytes, whatever TakeAway's value, because
				// sfixed32 is never varint-encoded; this must change together with WriteSFixed32
				// and ReadSFixed32.
				size += 1 + 4;
			}
			if (NumberOfCustomer != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfCustomer);
			}
			if (AddVAT != 0) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(AddVAT);
			}
			if (POSState.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(POSState);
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
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(CalculatePriceInMsg other) {
			// A null source leaves this instance as it is.
			if (other == null) {
				return;
			}
			// List elements from the source are appended after the existing ones, not put in their
			// place, so merging the same source twice duplicates them.
			orderItems_.Add(other.orderItems_);
			journalItems_.Add(other.journalItems_);
			// Scalar fields are copied only when non-default in the source, so this merge cannot
			// set a value back to 0 or "".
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
			if (other.CustomerNr.Length != 0) {
				CustomerNr = other.CustomerNr;
			}
			if (other.IsRemoveCustomerNr != 0) {
				IsRemoveCustomerNr = other.IsRemoveCustomerNr;
			}
			if (other.Training != 0) {
				Training = other.Training;
			}
			if (other.TakeAway != 0) {
				TakeAway = other.TakeAway;
			}
			if (other.NumberOfCustomer != 0) {
				NumberOfCustomer = other.NumberOfCustomer;
			}
			if (other.AddVAT != 0) {
				AddVAT = other.AddVAT;
			}
			if (other.POSState.Length != 0) {
				POSState = other.POSState;
			}
			if (other.TenantID.Length != 0) {
				TenantID = other.TenantID;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		public void MergeFrom(pb::CodedInputStream input) {
			input.ReadRawMessage(this);
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
		void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
			uint tag;
			// Reads tags until ReadTag returns 0; scalar fields keep the last value read, and list
			// fields collect every occurrence.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unmatched tags are kept, not dropped, so fields this code does not know
						// survive a parse and a later write.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
						break;
					case 10: {
						// AddEntriesFrom reads one length-delimited NewItems element at the
						// current tag and appends it; each further tag 10 appends another.
						orderItems_.AddEntriesFrom(ref input, _repeated_orderItems_codec);
						break;
					}
					case 18: {
						journalItems_.AddEntriesFrom(ref input, _repeated_journalItems_codec);
						break;
					}
					case 26: {
						ConnectionString = input.ReadString();
						break;
					}
					case 32: {
						TerminalNr = input.ReadInt32();
						break;
					}
					case 40: {
						ProfitCenterNr = input.ReadInt32();
						break;
					}
					case 48: {
						StockCenterNr = input.ReadInt32();
						break;
					}
					case 58: {
						CashierNr = input.ReadString();
						break;
					}
					case 66: {
						CustomerNr = input.ReadString();
						break;
					}
					case 72: {
						IsRemoveCustomerNr = input.ReadInt32();
						break;
					}
					case 80: {
						Training = input.ReadInt32();
						break;
					}
					case 93: {
						// Reads exactly four bytes as a signed integer, to match the fixed
						// encoding used when writing tag 93.
						TakeAway = input.ReadSFixed32();
						break;
					}
					case 96: {
						NumberOfCustomer = input.ReadInt32();
						break;
					}
					case 104: {
						AddVAT = input.ReadInt32();
						break;
					}
					case 114: {
						POSState = input.ReadString();
						break;
					}
					case 122: {
						// Goes through the property, so the non-null rule holds for strings read
						// from the wire as well.
						TenantID = input.ReadString();
						break;
					}
				}
			}
		}

	}

}

#endregion Designer generated code
