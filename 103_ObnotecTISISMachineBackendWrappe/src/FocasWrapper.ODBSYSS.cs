using System.Runtime.InteropServices;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
  public partial class FocasWrapper
  {
    // Field declarations of ODBSYSS (its constructor is in FocasWrapper.ODBSYSS.Constructor.cs): 82 text fields of
    // four characters plus the terminating null, in the constructor's order.
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public partial class ODBSYSS
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series1;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series2;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series3;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series4;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series5;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series6;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series7;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series8;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series9;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series10;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series11;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series12;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series13;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series14;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series15;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_series16;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version1;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version2;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version3;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version4;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version5;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version6;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version7;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version8;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version9;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version10;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version11;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version12;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version13;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version14;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version15;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string soft_version16;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string boot_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string boot_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string servo_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string servo_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string ladder_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string ladder_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcrlib_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcrlib_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcrapl_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcrapl_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl1_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl1_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl2_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl2_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl3_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl3_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string c_exelib_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string c_exelib_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string c_exeapl_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string c_exeapl_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string int_vga_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string int_vga_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string out_vga_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string out_vga_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmm_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmm_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_mng_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_mng_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_shin_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_shin_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_shout_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_shout_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_c_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_c_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_edit_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string pmc_edit_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string lddr_mng_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string lddr_mng_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string lddr_apl_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string lddr_apl_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl4_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string spl4_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcr2_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcr2_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcr3_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string mcr3_ver;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string eth_boot_ser;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
      public string eth_boot_ver;
    }
  }
}
