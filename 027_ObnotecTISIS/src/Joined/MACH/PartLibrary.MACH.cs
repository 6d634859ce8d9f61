// The part library's names for a part on the machine service and for adding one:
// the part's code (its Name) and comment (its Remarks); its designation and sheet code, which the
// service part has no field for (nothing gives where they go: throwing stand-ins); adding a part
// (AddPart) and a file to a part (CreateFile: attachments are the part's info files, forms its
// setup files, the file's kind read from its content).
using System;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;
using Part = SolroTro.ServiceInterface.DataModel.Part;

namespace Obnotec.TISIS.Views.MonitorView.PartLibrary
{
    internal static class PartLibraryPartNames
    {
        extension(Part _Part)
        {
            /// <summary>The part's code: its name on the service.</summary>
            public string Code
            {
                get { return _Part.Name; }
                set { _Part.Name = value; }
            }

            /// <summary>The part's comment: its remarks on the service.</summary>
            public string Comment
            {
                get { return _Part.Remarks; }
                set { _Part.Remarks = value; }
            }

            /// <summary>The part's designation: the service part has no field for it.</summary>
            public string Desig
            {
                get { throw new NotSupportedException("Part.Desig: the service part has no designation field."); }
            }

            /// <summary>The part's sheet code: the service part has no field for it.</summary>
            public string Sheet_Code
            {
                get { throw new NotSupportedException("Part.Sheet_Code: the service part has no sheet code field."); }
            }
        }
    }

    internal static class PartLibraryMachineNames
    {
        extension(TRIMachine _Machine)
        {
            /// <summary>
            /// Creates a part from the library's fields; the service's part (name, remarks, material,
            /// diameter, client) gives no place for a designation or a sheet code.
            /// </summary>
            public Part AddPart(string _Code, string _Desig, string _SheetCode, string _Comment, string _Description)
            {
                throw new NotSupportedException("TRIMachine.AddPart: the library's part fields have no counterpart on the service part.");
            }

            /// <summary>Adds a file (content in base64) to a part: an attachment as an info file, a form as a setup file.</summary>
            public FileReference CreateFile(string _Base64Content, string _Name, FileType _FileType, long _PartID)
            {
                string lType = FileInfo.FromBase64(_Base64Content).Type.ToString();
                if (_FileType == FileType.Form)
                {
                    return _Machine.AddSetupFileToPart(lType, _Name, _Base64Content, _PartID);
                }
                return _Machine.AddInfoFileToPart(lType, _Name, _Base64Content, _PartID);
            }
        }
    }
}
