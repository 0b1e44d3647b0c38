/*
 * Lists the installed ODBC driver names whose names start with "oracle " in any case. It reads the
 * drivers key under HKEY_LOCAL_MACHINE afresh on each enumeration.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace WebAuditConfig
{
    public class OracleDrivers : IEnumerable<String>
    {
        public System.Collections.Generic.IEnumerator<string> GetEnumerator()
        {
            // The key is opened read-only and disposed when the enumeration finishes or the
            // enumerator is disposed.
            using (RegistryKey key = OpenOdbcKey())
            {
                String[] names = key.GetValueNames();
                foreach (String name in names)
                {
                    // The trailing space matters: "Oracle ODBC Driver" matches, but a name that is
                    // just "Oracle" does not.
                    if (name.ToLower().StartsWith("oracle "))
                        yield return name;
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static RegistryKey OpenOdbcKey()
        {
            return Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers", false);
        }
    }
}
