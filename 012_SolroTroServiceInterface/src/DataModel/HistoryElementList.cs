/*
 * A list of IHistoryElement that serializes as a collection named HistoryElements, with KnownType
 * entries so Alarm and MachineEvent items held through the interface can be serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{
	[CollectionDataContract(Name = "HistoryElements")]
	[KnownType(typeof(Alarm))]
	[KnownType(typeof(MachineEvent))]
	public class HistoryElementList : List<IHistoryElement>
	{
		public HistoryElementList()
			: base()
		{
		}

		public HistoryElementList(IEnumerable<IHistoryElement> _Collection) : base(_Collection)
		{
		}
	}
}
