// The screen's add-ons (App.OnStartup): the assemblies in the Addons folder of the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Obnotec.TISIS.Screen
{
    public class AddonsManager
    {
        private static readonly AddonsManager s_Instance = new AddonsManager();

        private readonly List<Assembly> m_Addons = new List<Assembly>();

        public static AddonsManager GetInstance()
        {
            return s_Instance;
        }

        /// <summary>Loads every assembly of the Addons folder next to the program; none when it is absent.</summary>
        public void LoadAddons()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Addons");
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                m_Addons.Add(Assembly.LoadFrom(file));
            }
        }
    }
}
