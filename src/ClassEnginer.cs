/*
 * Turns a qualified certificate into an engineer profile and keeps that profile's user data and
 * parameters between runs. The certificate constructor parses the subject with ParseSubject and
 * takes CN, SNILS and OGRN through Holder, and the names and e-mail through Part. It then overlays
 * whatever Save last wrote to the file named by the certificate's thumbprint. The static methods
 * list the usable certificates in the current user's store. SaveAsPeson sends the profile to the
 * server over ClassMSF.Connection, which ClassMSF.CreateCC opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySqlConnector;

namespace WebExternalKI
{
    /// <summary>
    /// The holder of a qualified certificate: what the certificate tells, the user data and the
    /// parameters, saved per certificate in ClassMSF.SettingPath.
    /// </summary>
    public class ClassEnginer
    {
        /// <summary>
        /// Subject keys are looked up by these OIDs first and then by their text names; see Holder.
        /// </summary>
        const string OidSnils = "1.2.643.100.3";
        const string OidOgrn = "1.2.643.100.1";

        /// <summary>
        /// The certificate is not written to the settings file; the constructor sets it again from
        /// the chosen certificate.
        /// </summary>
        [XmlIgnore]
        public X509Certificate2 X509Cert = null;
        /// <summary>
        /// These private fields are not serialized, so they always come from the certificate and
        /// never from the saved file.
        /// </summary>
        string cn = string.Empty;
        string snils = string.Empty;
        string ogrn = string.Empty;

        // User data.
        public string Surname = string.Empty;
        public string Name = string.Empty;
        public string Patronymic = string.Empty;
        public string Email = string.Empty;
        public string Phone = string.Empty;
        /// <summary>
        /// The number of the cadastral engineer's qualification certificate.
        /// </summary>
        public string CertNumber = string.Empty;
        /// <summary>
        /// 'Орган местного самоуправления'.
        /// </summary>
        public bool Municipal = false;

        // Parameters.
        public bool InTray = false;
        public bool CheckVersion = false;
        /// <summary>
        /// The polling period for request statuses in minutes, 0 for none.
        /// </summary>
        public int ChekTime = 0;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to read a saved profile back; an
        /// object made this way has no certificate.
        /// </summary>
        public ClassEnginer()
        {
        }

        public ClassEnginer(X509Certificate2 cert)
        {
            X509Cert = cert;
            Dictionary<string, string> subject = ParseSubject(cert);
            string[] holder = Holder(subject);
            cn = holder[0];
            snils = holder[1];
            ogrn = holder[2];
            Surname = Part(subject, "SN");
            // The given-name field holds the name and the patronymic, split at the first space:
            // "Иван Петрович" gives Name "Иван" and Patronymic "Петрович"; without a space the
            // patronymic stays empty.
            string given = Part(subject, "G", "GN", "GIVENNAME");
            int space = given.IndexOf(' ');
            Name = space < 0 ? given : given.Substring(0, space);
            Patronymic = space < 0 ? string.Empty : given.Substring(space + 1).Trim();
            Email = Part(subject, "E", "EMAIL", "EMAILADDRESS");

            // Saved values replace the ones taken from the certificate, even when the saved ones
            // are empty; an unreadable or missing file leaves the certificate's values.
            byte[] saved = File.Exists(SettingFile) ? ClassMSF.FileToBlob(SettingFile) : null;
            ClassEnginer data = saved == null ? null : (ClassEnginer)ClassMSF.DeserializeXML2Obj(saved, typeof(ClassEnginer), false);
            if (data != null) Copy(data);
        }

        public bool Empty
        {
            get { return string.IsNullOrEmpty(cn); }
        }

        public string CertName
        {
            get { return string.Format("{0} (действителен до {1})", cn, X509Cert.NotAfter.ToString("dd.MM.yyyy", ClassMSF.dtfi)); }
        }

        /// <summary>
        /// The SNILS of the holder, else the OGRN of the organization.
        /// </summary>
        public string NUM
        {
            // With SNILS "123-456-789 01" and any OGRN, the result is the SNILS; the OGRN is used
            // only when the SNILS is empty.
            get { return string.IsNullOrEmpty(snils) ? ogrn : snils; }
        }

        public bool IsPerson
        {
            // A certificate with both a SNILS and an OGRN is not a person here; it counts as an
            // organization through IsOrganization.
            get { return !string.IsNullOrEmpty(snils) && string.IsNullOrEmpty(ogrn); }
        }

        public bool IsOrganization
        {
            get { return !string.IsNullOrEmpty(ogrn); }
        }

        public bool IsMunicipal
        {
            get { return Municipal; }
        }

        public bool isFill
        {
            // Patronymic, Phone and CertNumber are not required for the profile to count as
            // filled.
            get { return !string.IsNullOrEmpty(Surname) && !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Email); }
        }

        public string FullName
        {
            // Trim drops the space left by an empty last part: Surname "Иванов", Name "Иван" and
            // no patronymic give "Иванов Иван".
            get { return string.Join(" ", new string[] { Surname, Name, Patronymic }).Trim(); }
        }

        string SettingFile
        {
            // Each certificate keeps its own settings file, keyed by its thumbprint; this needs
            // X509Cert to be set.
            get { return ClassMSF.SettingPath + X509Cert.Thumbprint + ".xml"; }
        }

        /// <summary>
        /// Copies only the user data and the parameters; the certificate and the CN, SNILS and OGRN
        /// stay as they are.
        /// </summary>
        public void Copy(ClassEnginer enginer)
        {
            Surname = enginer.Surname;
            Name = enginer.Name;
            Patronymic = enginer.Patronymic;
            Email = enginer.Email;
            Phone = enginer.Phone;
            CertNumber = enginer.CertNumber;
            Municipal = enginer.Municipal;
            InTray = enginer.InTray;
            CheckVersion = enginer.CheckVersion;
            ChekTime = enginer.ChekTime;
        }

        public void Save()
        {
            // show is true, so a serialization failure is shown to the user and nothing is
            // written.
            byte[] data = ClassMSF.SerializeObj2XML(this, true);
            if (data != null) File.WriteAllBytes(SettingFile, data);
        }

        /// <summary>
        /// Inserts or updates the engineer's row on the maker's server.
        /// </summary>
        public void SaveAsPeson()
        {
            try
            {
                // The row is keyed on the server side. Inserting the same key again updates its
                // name, contacts and version, and refreshes the saved time.
                using (MySqlCommand cmd = new MySqlCommand("INSERT INTO persons (num, fullname, email, phone, version, saved) VALUES (@num, @fullname, @email, @phone, @version, NOW()) " +
                    "ON DUPLICATE KEY UPDATE fullname = @fullname, email = @email, phone = @phone, version = @version, saved = NOW()", ClassMSF.Connection))
                {
                    cmd.Parameters.AddWithValue("@num", NUM);
                    cmd.Parameters.AddWithValue("@fullname", FullName);
                    cmd.Parameters.AddWithValue("@email", Email);
                    cmd.Parameters.AddWithValue("@phone", Phone);
                    cmd.Parameters.AddWithValue("@version", ClassMSF.AssemblyVersion);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Failures, such as having no open connection, are logged and not thrown to the
                // caller.
                ClassMSF.WriteError("SaveAsPeson", e);
            }
        }

        /// <summary>
        /// Warns when the certificate's chain does not end in a trusted root.
        /// </summary>
        public void CheckRootCertificate()
        {
            using (X509Chain chain = new X509Chain())
            {
                // Revocation is not checked, so only trust in the chain decides; no revocation
                // lists are fetched.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (!chain.Build(X509Cert))
                {
                    foreach (X509ChainStatus status in chain.ChainStatus)
                    {
                        // Only a missing or untrusted root raises the warning; other chain errors,
                        // such as an expired certificate, pass silently.
                        if (status.Status == X509ChainStatusFlags.UntrustedRoot || status.Status == X509ChainStatusFlags.PartialChain)
                        {
                            MessageBox.Show("Корневой сертификат удостоверяющего центра не установлен в доверенные корневые центры сертификации", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // The warning is shown once, even if several statuses match.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The valid certificates of the current user's personal store that have a private key,
        /// null when there are none.
        /// </summary>
        public static X509Certificate2[] ExistsAndValidationAllCerts()
        {
            List<X509Certificate2> result = new List<X509Certificate2>();
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 cert in store.Certificates)
                {
                    // Only certificates with a private key and within their validity period at
                    // this moment are kept.
                    if (cert.HasPrivateKey && cert.NotBefore <= DateTime.Now && cert.NotAfter >= DateTime.Now)
                        result.Add(cert);
                }
            }
            catch (Exception e)
            {
                ClassMSF.WriteError("ExistsAndValidationAllCerts", e);
            }
            finally
            {
                // The store is closed here even when Open or the enumeration throws.
                store.Close();
            }
            // The result is null rather than an empty array, so callers must check for null.
            return result.Count > 0 ? result.ToArray() : null;
        }

        /// <summary>
        /// Those of ExistsAndValidationAllCerts whose subject holds a SNILS or an OGRN.
        /// </summary>
        public static X509Certificate2[] ExistsAndValidationCert()
        {
            X509Certificate2[] all = ExistsAndValidationAllCerts();
            if (all == null) return null;
            List<X509Certificate2> result = new List<X509Certificate2>();
            foreach (X509Certificate2 cert in all)
            {
                string[] holder = Holder(ParseSubject(cert));
                // Holder returns string.Empty, never null, for missing parts, so these comparisons
                // are enough.
                if (holder[1] != string.Empty || holder[2] != string.Empty)
                    result.Add(cert);
            }
            return result.Count > 0 ? result.ToArray() : null;
        }

        /// <summary>
        /// The holder's CN, SNILS and OGRN from the subject, empty where absent.
        /// </summary>
        internal static string[] Holder(Dictionary<string, string> subject)
        {
            // The order is fixed: [0] CN, [1] SNILS, [2] OGRN. The constructor and
            // ExistsAndValidationCert index it that way.
            return new string[] { Part(subject, "CN"), Part(subject, OidSnils, "SNILS", "СНИЛС"), Part(subject, OidOgrn, "OGRN", "ОГРН") };
        }

        /// <summary>
        /// The subject's parts by their upper-case names; an OID name loses its "OID." prefix.
        /// </summary>
        internal static Dictionary<string, string> ParseSubject(X509Certificate2 cert)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // UseNewLines puts each subject part on its own line, so a comma inside a value does
            // not split it.
            string decoded = cert.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines);
            foreach (string line in decoded.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = line.IndexOf('=');
                // Lines with no '=' or with '=' first have no key and are skipped.
                if (eq <= 0) continue;
                // Keys are upper-cased, so every name passed to Part must be upper-case.
                string key = line.Substring(0, eq).Trim().ToUpperInvariant();
                // "OID.1.2.643.100.3" becomes "1.2.643.100.3", the form OidSnils is compared
                // against.
                if (key.StartsWith("OID.")) key = key.Substring(4);
                string value = line.Substring(eq + 1).Trim();
                // A quoted value loses its outer quotes and doubled quotes collapse: "\"A
                // \"\"B\"\"\"" becomes A "B".
                if (value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\""))
                    value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
                // When a key repeats, the last value wins.
                result[key] = value;
            }
            return result;
        }

        static string Part(Dictionary<string, string> subject, params string[] keys)
        {
            // Keys are tried in the given order, and the first one present wins; when none is
            // present, the result is empty rather than null.
            foreach (string key in keys)
            {
                string value;
                if (subject.TryGetValue(key, out value)) return value;
            }
            return string.Empty;
        }
    }
}
