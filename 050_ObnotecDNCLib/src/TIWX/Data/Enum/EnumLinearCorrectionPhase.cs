using System;

namespace Obnotec.DNCLib.TIWX.Data.Enum
{
}
