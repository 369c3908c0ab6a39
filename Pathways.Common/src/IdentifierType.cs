/*
 * Defines named identifier kinds, each with a short key and a display label. The predefined kinds
 * are grouped into read-only lists, one for compounds and one for proteins.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pathways.Common
{
    public class IdentifierType
    {
        private readonly string name;
        private readonly string displayName;

        public IdentifierType(string name, string displayName)
        {
            this.name = name;
            this.displayName = displayName;
        }

        public string Name
        {
            get { return name; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public static readonly IdentifierType Cas = new IdentifierType("cas", "CAS Registry Number");
        public static readonly IdentifierType Hmdb = new IdentifierType("hmdb", "Human Metabolome Database (HMDB)");
        public static readonly IdentifierType Kegg = new IdentifierType("kegg", "KEGG");
        public static readonly IdentifierType PubChem = new IdentifierType("pubchem", "PubChem CID");

        /// <summary>
        /// Static fields initialize in textual order, so this list must stay below the fields it
        /// contains, or it would hold nulls. Its order of Cas, Kegg, Hmdb, PubChem differs from the
        /// declaration order.
        /// </summary>
        public static readonly ReadOnlyCollection<IdentifierType> CompoundIdentifierTypes =
            new ReadOnlyCollection<IdentifierType>(new List<IdentifierType> {Cas, Kegg, Hmdb, PubChem});

        public static readonly IdentifierType GenPept = new IdentifierType("genpept", "GenPept");
        public static readonly IdentifierType SwissProt = new IdentifierType("swissprot", "UniProt/Swiss-Prot Accession");
        public static readonly IdentifierType GiNumber = new IdentifierType("ginumber", "GI Number");

        /// <summary>
        /// This list is likewise declared after its three members, and its order puts SwissProt
        /// first.
        /// </summary>
        public static readonly ReadOnlyCollection<IdentifierType> ProteinIdentifierTypes =
            new ReadOnlyCollection<IdentifierType>(new List<IdentifierType> {SwissProt, GenPept, GiNumber});
    }
}
