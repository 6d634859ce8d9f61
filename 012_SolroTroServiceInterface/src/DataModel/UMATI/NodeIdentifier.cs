/*
 * Value type naming a node by a namespace index and an integer id, written as "ns-id" text such as
 * "2-15". Both the string constructor and the implicit string conversion go through Parse. Parse
 * returns Empty, the pair (0,0), for null, empty, malformed or non-integer text, so bad input is
 * never reported and looks the same as node 0-0. Equality, the operators and the hash all compare
 * both integers.
 */
using System; 
 
namespace SolroTro.ServiceInterface.DataModel.UMATI
{ 
    public struct NodeIdentifier : IEquatable<NodeIdentifier> 
    { 
        private readonly int _NamespaceIndex; 
        private readonly int _Id; 
 
        public NodeIdentifier(int _NamespaceIndex, int _Id) 
        { 
            this._NamespaceIndex = _NamespaceIndex; 
            this._Id = _Id; 
        } 
 
        /// <summary>
        /// Node read from its "ns-id" text, as Parse reads it.
        /// </summary>
        public NodeIdentifier(string _Identifier)
        {
            // Assigning to this inside a struct constructor overwrites every field with Parse's
            // result, so "2-15" yields (2,15) and "abc" yields Empty.
            this = Parse(_Identifier);
        }

        public static NodeIdentifier Empty = new NodeIdentifier(0, 0); 
 
        public int NamespaceIndex 
        { 
            get { return _NamespaceIndex; } 
        } 
 
        public int Id 
        { 
            get { return _Id; } 
        } 
 
        public override string ToString() 
        { 
            // The prefix means this text does not go back through Parse: "NODE 2-15" splits into
            // "NODE 2" and "15", the first fails TryParse, and Empty comes back.
            return String.Format("NODE {0}-{1}", _NamespaceIndex, _Id); 
        } 
 
        /// <summary>
        /// Lets a literal such as "3-7" stand wherever a NodeIdentifier is expected; malformed text
        /// becomes Empty rather than throwing.
        /// </summary>
        public static implicit operator NodeIdentifier(string _Identifier) 
        { 
            return Parse(_Identifier); 
        } 
 
        public static bool operator ==(NodeIdentifier _Left, NodeIdentifier _Right) 
        { 
            return _Left._NamespaceIndex == _Right._NamespaceIndex && _Left._Id == _Right._Id; 
        } 
 
        public static bool operator !=(NodeIdentifier _Left, NodeIdentifier _Right) 
        { 
            return _Left._NamespaceIndex != _Right._NamespaceIndex || _Left._Id != _Right._Id; 
        } 
 
        public static NodeIdentifier Parse(string _Identifier) 
        { 
            if (String.IsNullOrEmpty(_Identifier)) 
                return Empty; 
 
            // A minus sign also splits, so "-1-5" gives three parts ("", "1", "5") and returns
            // Empty: negative values cannot be read from text.
            string[] components = _Identifier.Split(new[] {'-'}); 
            if (components.Length != 2) 
                return Empty; 
 
            int namespaceIndex; 
            int id; 
            // TryParse with default integer styles accepts surrounding whitespace and a leading
            // sign, so " 2-+15" still parses to (2,15).
            if (Int32.TryParse(components[0], out namespaceIndex) && Int32.TryParse(components[1], out id)) 
                return new NodeIdentifier(namespaceIndex, id); 
            else 
                return Empty; 
 
        } 
 
        public bool Equals(NodeIdentifier _Other) 
        { 
            return _NamespaceIndex == _Other._NamespaceIndex && _Id == _Other._Id; 
        } 
 
        public override bool Equals(object _Obj) 
        { 
            if (_Obj is NodeIdentifier) 
            { 
                NodeIdentifier _other = (NodeIdentifier) _Obj; 
 
                return Equals(_other); 
            } 
 
            return false; 
        } 
 
        public override int GetHashCode() 
        { 
            unchecked 
            { 
                int _id = this._Id; 
                // The multiplication may overflow and wraps inside unchecked; for (1,5) the hash
                // is 5*397=1985 XOR 1 = 1984.
                int baseHash = _id.GetHashCode() * 397; 
                int namespaceIndex = this._NamespaceIndex; 
                int namespaceHash = namespaceIndex.GetHashCode(); 
                return baseHash ^ namespaceHash; 
            } 
        } 
    } 
} 
