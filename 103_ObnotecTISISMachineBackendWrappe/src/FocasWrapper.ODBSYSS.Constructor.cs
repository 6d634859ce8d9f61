/*
 * Gives the nested ODBSYSS class a parameterless constructor that sets every string field it names
 * to a string of four spaces. Code that reads these fields before anything else assigns them gets
 * blank padding of length four instead of null. Nothing is read, checked or computed here; each
 * assignment is independent, so their order does not matter.
 */
namespace Obnotec.TISIS.MachineBackend.Wrapper
{
  public partial class FocasWrapper
  {
    public partial class ODBSYSS
    {
      /// <summary>
      /// Runs for each ODBSYSS created with new ODBSYSS(), before any caller can touch the fields.
      /// </summary>
      public ODBSYSS()
      {
        // Each new string(' ', 4) call builds a separate four-character string; the sixteen series
        // fields, numbered 1 to 16, all get this same value.
        soft_series1 = new string(' ', 4);
        soft_series2 = new string(' ', 4);
        soft_series3 = new string(' ', 4);
        soft_series4 = new string(' ', 4);
        soft_series5 = new string(' ', 4);
        soft_series6 = new string(' ', 4);
        soft_series7 = new string(' ', 4);
        soft_series8 = new string(' ', 4);
        soft_series9 = new string(' ', 4);
        soft_series10 = new string(' ', 4);
        soft_series11 = new string(' ', 4);
        soft_series12 = new string(' ', 4);
        soft_series13 = new string(' ', 4);
        soft_series14 = new string(' ', 4);
        soft_series15 = new string(' ', 4);
        soft_series16 = new string(' ', 4);

        // The sixteen version fields mirror the series fields one to one and start blank in the
        // same way.
        soft_version1 = new string(' ', 4);
        soft_version2 = new string(' ', 4);
        soft_version3 = new string(' ', 4);
        soft_version4 = new string(' ', 4);
        soft_version5 = new string(' ', 4);
        soft_version6 = new string(' ', 4);
        soft_version7 = new string(' ', 4);
        soft_version8 = new string(' ', 4);
        soft_version9 = new string(' ', 4);
        soft_version10 = new string(' ', 4);
        soft_version11 = new string(' ', 4);
        soft_version12 = new string(' ', 4);
        soft_version13 = new string(' ', 4);
        soft_version14 = new string(' ', 4);
        soft_version15 = new string(' ', 4);
        soft_version16 = new string(' ', 4);

        // From here on, fields come in _ser and _ver pairs, and each pair is set together so
        // neither half is left null.
        boot_ser = new string(' ', 4);
        boot_ver = new string(' ', 4);
        servo_ser = new string(' ', 4);
        servo_ver = new string(' ', 4);

        // Same four-space default for this run of paired fields, which ends with the c_exeapl
        // pair.
        pmc_ser = new string(' ', 4);
        pmc_ver = new string(' ', 4);
        ladder_ser = new string(' ', 4);
        ladder_ver = new string(' ', 4);
        mcrlib_ser = new string(' ', 4);
        mcrlib_ver = new string(' ', 4);
        mcrapl_ser = new string(' ', 4);
        mcrapl_ver = new string(' ', 4);
        spl1_ser = new string(' ', 4);
        spl1_ver = new string(' ', 4);
        spl2_ser = new string(' ', 4);
        spl2_ver = new string(' ', 4);
        spl3_ser = new string(' ', 4);
        spl3_ver = new string(' ', 4);
        c_exelib_ser = new string(' ', 4);
        c_exelib_ver = new string(' ', 4);
        c_exeapl_ser = new string(' ', 4);
        c_exeapl_ver = new string(' ', 4);

        // Two more pairs, set the same way.
        int_vga_ser = new string(' ', 4);
        int_vga_ver = new string(' ', 4);
        out_vga_ser = new string(' ', 4);
        out_vga_ver = new string(' ', 4);

        // Further pairs, again four spaces each.
        pmm_ser = new string(' ', 4);
        pmm_ver = new string(' ', 4);
        pmc_mng_ser = new string(' ', 4);
        pmc_mng_ver = new string(' ', 4);
        pmc_shin_ser = new string(' ', 4);
        pmc_shin_ver = new string(' ', 4);
        pmc_shout_ser = new string(' ', 4);
        pmc_shout_ver = new string(' ', 4);
        pmc_c_ser = new string(' ', 4);
        pmc_c_ver = new string(' ', 4);
        pmc_edit_ser = new string(' ', 4);
        pmc_edit_ver = new string(' ', 4);
        lddr_mng_ser = new string(' ', 4);
        lddr_mng_ver = new string(' ', 4);
        lddr_apl_ser = new string(' ', 4);
        lddr_apl_ver = new string(' ', 4);
        spl4_ser = new string(' ', 4);
        spl4_ver = new string(' ', 4);
        mcr2_ser = new string(' ', 4);
        mcr2_ver = new string(' ', 4);
        mcr3_ser = new string(' ', 4);
        mcr3_ver = new string(' ', 4);

        // Last pair set; a string field the constructor does not assign keeps the language default
        // of null.
        eth_boot_ser = new string(' ', 4);
        eth_boot_ver = new string(' ', 4);
      }
    }
  }
}
