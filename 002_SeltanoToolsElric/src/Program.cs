/*
 * Starts the tool: it prepares Windows Forms, finds converter and option types by reflection,
 * lists their command-line settings when no arguments are given, then starts the native library,
 * runs the main window and, after it closes, shuts the library down and saves user settings.
 * CommandLine keeps the reflected types in static fields, so Init must fill them before
 * DisplayPublicProperties prints them. ParseForConfig and ParseSetting split arguments of the form
 * -Type.Setting=Value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Seltano.Tools.Elric
{
    static class Program
    {
        /// <summary>
        /// Holds the main window while Application.Run shows it; stays null if the native library
        /// fails to start.
        /// </summary>
        public static Forms.ElricForm MainForm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Both calls must come before any window is created, including the error boxes below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Init must run first because it fills the types that DisplayPublicProperties prints.
            CommandLine.Init();

            // Display a list of all available commands if none are passed
            if (args.Length == 0)
                CommandLine.DisplayPublicProperties();

            // Initialize the ElricLib Library
            if (!ElricInterop.Common.InitElricLib()) {
                // On this path no window opens, but the code still reaches shutdown and the
                // settings save, and returns 0.
                MessageBox.Show("Error initializing Elric.  Make sure you have the most recent version of DirectX.\nThis error will also appear if you are running Elric on another machine using Remote Desktop.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                try {
                    MainForm = new Forms.ElricForm(args);
                    Application.Run(MainForm);
                }
                catch (Exception ex) {
                    // A failure while building or running the form returns -1 at once, skipping
                    // library shutdown and the settings save.
                    MessageBox.Show("Error: " + ex.Message);
                    return -1;
                }
            }

            // Destroy the ElricLib Library if it's still active
            try {
                // Exceptions from shutdown are swallowed so the settings are still saved.
                ElricInterop.Common.ShutdownElricLib();
            }
            catch {}
            Properties.Settings.Default.Save();

            return 0;
        }

        /// <summary>
        /// Turn a bit in a number ON or OFF.
        /// </summary>
        /// <param name="aiField">Number to turn bit ON or OFF.</param>
        /// <param name="aiBit">Bit to turn ON or OFF.</param>
        /// <param name="abValue">Value of the bit to be set.</param>
        public static void SetBit(ref UInt32 aiField, UInt32 aiBit, bool abValue)
        {
            // Adds or subtracts aiBit only when its state differs, so nothing carries into other
            // bits; aiBit is expected to be a single power of two.
            if (!abValue && GetBit(aiField, aiBit))
                aiField -= aiBit;
            else if (abValue && !GetBit(aiField, aiBit))
                aiField += aiBit;
        }

        /// <summary>
        /// Determine if a bit is ON or OFF in a number.
        /// </summary>
        /// <param name="aiField">Number to test bit in.</param>
        /// <param name="aiBit">Bit to test.</param>
        public static bool GetBit(UInt32 aiField, UInt32 aiBit)
        {
            // Removes each higher set bit from the local copy, so at aiBit's mask the remainder is
            // below twice that mask. Example: field 13 (1101) and bit 4: mask 8 leaves 5, and 5 >=
            // 4 gives true. With bit 2, the 5 drops to 1 at mask 4, and 1 >= 2 gives false.
            for (int i = 31; i >= 0; i--) {
                UInt32 iMask = (UInt32)1 << i;
                if (aiBit == iMask)
                    return (aiField >= iMask);
                else if (aiField >= iMask)
                    aiField -= iMask;
            }
            // Reached only when aiBit is zero or not a single power of two.
            return false;
        }
    }

    static class CommandLine
    {
        public struct CommandLineSetting
        {
            private String SettingName;
            private String SettingValue;
            private Int32 iSubSettingCount;

            public void GetSubSetting() {
                // Drops the leading segment through the first dot, e.g. MeshConverter.Scale with
                // count 1 becomes Scale with count 0. With no dot, the name is unchanged but the
                // count still drops.
                SettingName = SettingName.Remove(0, SettingName.IndexOf(".") + 1);
                iSubSettingCount--;
            }

            public String Name {
                get { return SettingName; }
                set { SettingName = value; }
            }
            public String Value {
                get { return SettingValue; }
                set { SettingValue = value; }
            }
            public Int32 SubSettingCount {
                get { return iSubSettingCount; }
                set { iSubSettingCount = value; }
            }
        }

        /// <summary>
        /// Init fills these fields; a type it does not find stays null and is skipped when listing.
        /// </summary>
        private static Type stMeshConverterTypeS;
        private static Type stTextureConverterTypeS;
        private static Type stElricOptionsTypeS;
        /// <summary>
        /// Current nesting depth while listing; each level indents by three spaces.
        /// </summary>
        private static Int16 stHierarchyCountS;

        public static void Init() 
        {
            stHierarchyCountS = 0;
            stMeshConverterTypeS = null;
            stTextureConverterTypeS = null;
            stElricOptionsTypeS = null;
            
            System.Reflection.Assembly tAssembly = System.Reflection.Assembly.LoadFrom(Application.StartupPath + "\\ElricInterop.dll");
            if (tAssembly != null) {
                Type[] tTypes = tAssembly.GetTypes();
                foreach (Type tItem in tTypes) {
                    if (tItem.Name == "MeshConverter")
                        stMeshConverterTypeS = tItem;
                    else if (tItem.Name == "TextureConverter")
                        stTextureConverterTypeS = tItem;
                    else if (tItem.Name == "ElricOptions")
                        stElricOptionsTypeS = tItem;
                }
            }

            // This is the assembly whose code called Init, here the program's own.
            tAssembly = System.Reflection.Assembly.GetCallingAssembly();
            if (tAssembly != null) {
                Type[] tTypes = tAssembly.GetTypes();
                foreach (Type tItem in tTypes) {
                    if (tItem.Name == "ElricOptions")
                        stElricOptionsTypeS = tItem;
                }
            }
        }

        public static String ParseForConfig(String[] aArgsA) 
        {
            String lConfig = null;

            // Treats the first argument that does not start with '-' as the config; returns null
            // when there is none.
            for (int i = 0; i < aArgsA.Length && lConfig == null; i++) {
                if (!aArgsA[i].StartsWith("-"))
                    lConfig = aArgsA[i];
            }
            return lConfig;
        }

        public static CommandLineSetting ParseSetting(String aArg) 
        {
            CommandLineSetting lSetting = new CommandLineSetting();
            // Searching from index 1 skips the leading '-'. Without '=', this is -1 and the
            // Substring below throws ArgumentOutOfRangeException.
            Int32 iNameEnd = aArg.IndexOf("=", 1);
            Int32 iIndexAt = 0;
                
            lSetting.SubSettingCount = 0;
            iIndexAt = 0;
            // Counts only the dots before '='.
            while ((iIndexAt = aArg.IndexOf(".", iIndexAt)) < iNameEnd && iIndexAt != -1) {
                lSetting.SubSettingCount += 1;
                iIndexAt += 1;
            }

            // Example: -MeshConverter.Scale=2 has '=' at 20, giving Name MeshConverter.Scale,
            // Value 2 and SubSettingCount 1.
            lSetting.Name = aArg.Substring(1, iNameEnd - 1);
            lSetting.Value = aArg.Substring(iNameEnd + 1, aArg.Length - iNameEnd - 1);
            return lSetting;
        }

        public static void DisplayPublicProperties() 
        {
            Console.WriteLine("These are all of the settings available for modifying at the command line.");
            Console.WriteLine("Use the format '-ParentType.Setting=\"Value\"'\n");
            DisplayProperties(stMeshConverterTypeS);
            DisplayProperties(stTextureConverterTypeS);
            DisplayProperties(stElricOptionsTypeS);
        }

        private static void DisplayProperties(Type aConverterType) 
        {
            if (aConverterType != null) {
                for (int i = 0; i < stHierarchyCountS; i++)
                    Console.Write("   ");
                Console.WriteLine("<" + aConverterType.Name + "> Properties:");
                stHierarchyCountS += 1;

                System.Reflection.PropertyInfo[] tProperties = aConverterType.GetProperties();
                foreach (System.Reflection.PropertyInfo tProperty in tProperties) {
                    // Class-typed properties from the listed type's namespace are expanded one
                    // level deeper. Other properties are printed only if writable and their type
                    // has the TypeAttributes.Public flag.
                    if (tProperty.PropertyType.IsClass && tProperty.PropertyType.Namespace == aConverterType.Namespace)
                        DisplayProperties(tProperty.PropertyType);
                    else if (tProperty.CanWrite && (tProperty.PropertyType.Attributes & System.Reflection.TypeAttributes.Public) != 0) {
                        for (int i = 0; i < stHierarchyCountS; i++)
                            Console.Write("   ");
                        Console.WriteLine("<" + tProperty.Name + "> = " + tProperty.PropertyType.Name);
                    }
                }

                // Depth 1 means a top-level type just finished, so it is followed by a blank line.
                if (stHierarchyCountS == 1)
                    Console.WriteLine("");
                stHierarchyCountS -= 1;
            }
        }
    }
}
