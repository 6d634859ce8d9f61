using ISOTracer.Data.Settings;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ISOTracer.Serializable;

/// <summary>
/// The dynamic settings dictionary.
/// </summary>
[CollectionDataContract(Name="Properties", ItemName = "PropertySettings", KeyName = "Name", ValueName="Value")]
public class DynamicSettingsDictionary : Dictionary<string, List<PropertySettings>>
{
}
