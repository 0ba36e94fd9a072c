// Stand-in for the Redemption library: a contact, with its picture.
using System;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    /// <summary>
    /// A contact, with its picture.
    /// </summary>
    public class RDOContactItem : RDOMail
    {
        public DateTime Anniversary { get => Get<DateTime>(); set => Set(value); }
        public string AssistantName { get => Get<string>(); set => Set(value); }
        public string AssistantTelephoneNumber { get => Get<string>(); set => Set(value); }
        public DateTime Birthday { get => Get<DateTime>(); set => Set(value); }
        public string Business2TelephoneNumber { get => Get<string>(); set => Set(value); }
        public string BusinessAddress { get => Get<string>(); set => Set(value); }
        public string BusinessAddressCity { get => Get<string>(); set => Set(value); }
        public string BusinessAddressCountry { get => Get<string>(); set => Set(value); }
        public string BusinessAddressPostOfficeBox { get => Get<string>(); set => Set(value); }
        public string BusinessAddressPostalCode { get => Get<string>(); set => Set(value); }
        public string BusinessAddressState { get => Get<string>(); set => Set(value); }
        public string BusinessAddressStreet { get => Get<string>(); set => Set(value); }
        public string BusinessFaxNumber { get => Get<string>(); set => Set(value); }
        public string BusinessHomePage { get => Get<string>(); set => Set(value); }
        public string BusinessTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string CallbackTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string CarTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string Children { get => Get<string>(); set => Set(value); }
        public string CompanyMainTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string CompanyName { get => Get<string>(); set => Set(value); }
        public string ComputerNetworkName { get => Get<string>(); set => Set(value); }
        public string ContactAccount { get => Get<string>(); set => Set(value); }
        public string CustomerID { get => Get<string>(); set => Set(value); }
        public string Department { get => Get<string>(); set => Set(value); }
        public string Email1Address { get => Get<string>(); set => Set(value); }
        public string Email1AddressType { get => Get<string>(); set => Set(value); }
        public string Email1DisplayName { get => Get<string>(); set => Set(value); }
        public string Email2Address { get => Get<string>(); set => Set(value); }
        public string Email2AddressType { get => Get<string>(); set => Set(value); }
        public string Email2DisplayName { get => Get<string>(); set => Set(value); }
        public string Email3Address { get => Get<string>(); set => Set(value); }
        public string Email3AddressType { get => Get<string>(); set => Set(value); }
        public string Email3DisplayName { get => Get<string>(); set => Set(value); }
        public string FTPSite { get => Get<string>(); set => Set(value); }
        public string FileAs { get => Get<string>(); set => Set(value); }
        public rdoFileUnderId FileUnderId { get => Get<rdoFileUnderId>(); set => Set(value); }
        public string FirstName { get => Get<string>(); set => Set(value); }
        public string FullName { get => Get<string>(); set => Set(value); }
        public rdoGender Gender { get => Get<rdoGender>(); set => Set(value); }
        public string GovernmentIDNumber { get => Get<string>(); set => Set(value); }
        public string Hobby { get => Get<string>(); set => Set(value); }
        public string Home2TelephoneNumber { get => Get<string>(); set => Set(value); }
        public string HomeAddress { get => Get<string>(); set => Set(value); }
        public string HomeAddressCity { get => Get<string>(); set => Set(value); }
        public string HomeAddressCountry { get => Get<string>(); set => Set(value); }
        public string HomeAddressPostOfficeBox { get => Get<string>(); set => Set(value); }
        public string HomeAddressPostalCode { get => Get<string>(); set => Set(value); }
        public string HomeAddressState { get => Get<string>(); set => Set(value); }
        public string HomeAddressStreet { get => Get<string>(); set => Set(value); }
        public string HomeFaxNumber { get => Get<string>(); set => Set(value); }
        public string HomeTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string IMAddress { get => Get<string>(); set => Set(value); }
        public string ISDNNumber { get => Get<string>(); set => Set(value); }
        public string Initials { get => Get<string>(); set => Set(value); }
        public string InternetFreeBusyAddress { get => Get<string>(); set => Set(value); }
        public string JobTitle { get => Get<string>(); set => Set(value); }
        public bool Journal { get => Get<bool>(); set => Set(value); }
        public string Language { get => Get<string>(); set => Set(value); }
        public string LastName { get => Get<string>(); set => Set(value); }
        public string MailingAddress { get => Get<string>(); set => Set(value); }
        public string MailingAddressCity { get => Get<string>(); set => Set(value); }
        public string MailingAddressCountry { get => Get<string>(); set => Set(value); }
        public string MailingAddressPostOfficeBox { get => Get<string>(); set => Set(value); }
        public string MailingAddressPostalCode { get => Get<string>(); set => Set(value); }
        public string MailingAddressState { get => Get<string>(); set => Set(value); }
        public string MailingAddressStreet { get => Get<string>(); set => Set(value); }
        public string ManagerName { get => Get<string>(); set => Set(value); }
        public string MiddleName { get => Get<string>(); set => Set(value); }
        public string MobileTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string NetMeetingAlias { get => Get<string>(); set => Set(value); }
        public string NetMeetingServer { get => Get<string>(); set => Set(value); }
        public string NickName { get => Get<string>(); set => Set(value); }
        public string OfficeLocation { get => Get<string>(); set => Set(value); }
        public string OrganizationalIDNumber { get => Get<string>(); set => Set(value); }
        public string OtherAddress { get => Get<string>(); set => Set(value); }
        public string OtherAddressCity { get => Get<string>(); set => Set(value); }
        public string OtherAddressCountry { get => Get<string>(); set => Set(value); }
        public string OtherAddressPostOfficeBox { get => Get<string>(); set => Set(value); }
        public string OtherAddressPostalCode { get => Get<string>(); set => Set(value); }
        public string OtherAddressState { get => Get<string>(); set => Set(value); }
        public string OtherAddressStreet { get => Get<string>(); set => Set(value); }
        public string OtherFaxNumber { get => Get<string>(); set => Set(value); }
        public string OtherTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string PagerNumber { get => Get<string>(); set => Set(value); }
        public string PersonalHomePage { get => Get<string>(); set => Set(value); }
        public string PrimaryTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string Profession { get => Get<string>(); set => Set(value); }
        public string RadioTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string ReferredBy { get => Get<string>(); set => Set(value); }
        public bool ReminderOverrideDefault { get => Get<bool>(); set => Set(value); }
        public bool ReminderPlaySound { get => Get<bool>(); set => Set(value); }
        public rdoMailingAddress SelectedMailingAddress { get => Get<rdoMailingAddress>(); set => Set(value); }
        public string Spouse { get => Get<string>(); set => Set(value); }
        public string Suffix { get => Get<string>(); set => Set(value); }
        public string TTYTDDTelephoneNumber { get => Get<string>(); set => Set(value); }
        public string TelexNumber { get => Get<string>(); set => Set(value); }
        public string Title { get => Get<string>(); set => Set(value); }
        public string User1 { get => Get<string>(); set => Set(value); }
        public string User2 { get => Get<string>(); set => Set(value); }
        public string User3 { get => Get<string>(); set => Set(value); }
        public string User4 { get => Get<string>(); set => Set(value); }
        public string UserCertificate { get => Get<string>(); set => Set(value); }
        public string VotingOptions { get => Get<string>(); set => Set(value); }
        public string VotingResponse { get => Get<string>(); set => Set(value); }
        public string WebPage { get => Get<string>(); set => Set(value); }
        public string YomiCompanyName { get => Get<string>(); set => Set(value); }
        public string YomiFirstName { get => Get<string>(); set => Set(value); }
        public string YomiLastName { get => Get<string>(); set => Set(value); }

        private byte[] m_picture;

        /// <summary>
        /// Keeps the picture's bytes; they are written beside the contact when it is saved.
        /// </summary>
        public void AddPicture(string p_path)
        {
            // The file is read at this call, so a bad path throws here. The bytes are then kept in
            // a field of the contact, whereas Outlook's AddPicture, which Redemption follows, adds
            // the picture to the contact as an attachment.
            m_picture = File.ReadAllBytes(p_path);
        }

        internal override void WriteLines(List<string> p_lines, string p_prefix, string p_itemFile)
        {
            base.WriteLines(p_lines, p_prefix, p_itemFile);
            // The picture is saved only if AddPicture was called. It goes to a side file named
            // after the item file plus ".picture" (a.msg gives a.msg.picture), rather than inside
            // the item as in Redemption.
            if (m_picture != null)
            {
                File.WriteAllBytes(p_itemFile + ".picture", m_picture);
                p_lines.Add(p_prefix + "Picture=" + Path.GetFileName(p_itemFile) + ".picture");
            }
        }
    }
}
