/*
 * Copies an enterprise network's EAP settings into an edit copy and checks that the fields needed
 * by the dialog's authentication method are filled in. The method is fixed when the dialog is
 * built, either through CreateInstance or a subclass constructor. CheckEAPProperties checks
 * against that stored method, not against the eapMethod it has just copied. It returns a boolean
 * and puts a newline-joined list of missing field labels into errorMessage.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 無線ネットワーク（エンタープライズ）の EAP 認証のプロパティのダイアログの基底：認証方式ごとに
    /// 必要な項目（ID、パスワード、証明書）がそろっているかを確認する。
    /// </summary>
    public class EapPropertiesBaseDialog : Form
    {
        /// <summary>認証方式</summary>
        private readonly EAPMethod eapMethod;

        protected EapPropertiesBaseDialog(EAPMethod method)
        {
            eapMethod = method;
        }

        /// <summary>認証方式のダイアログ</summary>
        public static EapPropertiesBaseDialog CreateInstance(EAPMethod method)
        {
            return new EapPropertiesBaseDialog(method);
        }

        /// <summary>
        /// ネットワークの EAP のプロパティを編集用（editEnterprise）に写し、認証方式に必要な項目が
        /// そろっているか確認する。足りない項目は errorMessage に並べて false を返す。
        /// </summary>
        public bool CheckEAPProperties(NetworkListEnterprise editEnterprise, NetworkListEnterprise enterprise, ref string errorMessage)
        {
            // All ten fields are copied before any check, so editEnterprise is overwritten even
            // when the check then fails.
            editEnterprise.eapMethod = enterprise.eapMethod;
            editEnterprise.anonymousId = enterprise.anonymousId;
            editEnterprise.id = enterprise.id;
            editEnterprise.password = enterprise.password;
            editEnterprise.phase2Auth = enterprise.phase2Auth;
            editEnterprise.caCertificateFilename = enterprise.caCertificateFilename;
            editEnterprise.caCertificateName = enterprise.caCertificateName;
            editEnterprise.userCertificateFilename = enterprise.userCertificateFilename;
            editEnterprise.userCertificateName = enterprise.userCertificateName;
            editEnterprise.userCertificatePassword = enterprise.userCertificatePassword;

            // Labels are collected in check order: ID first, then either the user certificate or
            // the password.
            List<string> missing = new List<string>();
            if (string.IsNullOrEmpty(editEnterprise.id))
            {
                missing.Add("ID");
            }
            // EAP_TLS needs a user certificate file instead of a password, and every other method
            // needs a password. For example, a non-TLS method with an empty id and an empty
            // password gives "ID\nPassword" and false.
            if (eapMethod == EAPMethod.EAP_TLS)
            {
                if (string.IsNullOrEmpty(editEnterprise.userCertificateFilename))
                {
                    missing.Add("User certificate");
                }
            }
            else if (string.IsNullOrEmpty(editEnterprise.password))
            {
                missing.Add("Password");
            }
            // The caller's errorMessage is always replaced; when nothing is missing it becomes an
            // empty string and the method returns true.
            errorMessage = string.Join("\n", missing.ToArray());
            return missing.Count == 0;
        }
    }
}
