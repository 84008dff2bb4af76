/*
 * A user account as exchanged in JSON: login data, names, contact details, roles, groups, company
 * and two nested records, UserInfo for body data and UserDetail for birth and domicile places.
 * Each stored value is a private field behind a plain get/set property with its own JSON key.
 * Three computed properties marked JsonIgnore are kept out of serialization: a doctor flag from
 * Type, a joined full name, and a "city (code)" birth label that reaches into UserDetail.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    using LiveCaptureCommons.Helpers;
    using System;
    using System.Collections.Generic;

    public class User : DomainBase
    {
        #region Fields

        #region Field

        private string _username;
        private string _password;
        private string _email;
        private string _firstName;
        private string _lastName;
        private List<Role> _roles;
        private List<UserGroup> _userGroups;
        /// <summary>
        /// DateTime is a value type, so when "birthDate" is absent this stays at DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _birthDate;
        private string _phoneNumber;
        private string _phoneNumberNotes;
        private string _address;
        private string _type;
        private string _taxCode;
        private string _notes;
        private UserInfo _userInfo;
        private UserDetail _userDetail;
        private Company _company;

        #endregion

        #endregion

        #region Properties

        #region Property

        [JsonProperty("username")]
        public string Username { set => _username = value; get => _username; }

        [JsonProperty("password")]
        public string Password { set => _password = value; get => _password; }

        [JsonProperty("email")]
        public string Email { set => _email = value; get => _email; }

        [JsonProperty("firstName")]
        public string FirstName { set => _firstName = value; get => _firstName; }

        [JsonProperty("lastName")]
        public string LastName { set => _lastName = value; get => _lastName; }

        /// <summary>
        /// Stays null unless the JSON supplies "roles" or code assigns a list; no empty list is
        /// created here, and the same holds for UserGroups.
        /// </summary>
        [JsonProperty("roles")]
        public List<Role> Roles { set => _roles = value; get => _roles; }

        [JsonProperty("userGroups")]
        public List<UserGroup> UserGroups { set => _userGroups = value; get => _userGroups; }

        /// <summary>
        /// Read and written through DateConverter from the Helpers namespace instead of the default
        /// Newtonsoft.Json date handling.
        /// </summary>
        [JsonProperty("birthDate"), JsonConverter(typeof(DateConverter))]
        public DateTime BirthDate { set => _birthDate = value; get => _birthDate; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { set => _phoneNumber = value; get => _phoneNumber; }

        [JsonProperty("phoneNumberNotes")]
        public string PhoneNumberNotes { set => _phoneNumberNotes = value; get => _phoneNumberNotes; }

        [JsonProperty("address")]
        public string Address { set => _address = value; get => _address; }

        [JsonProperty("type")]
        public string Type { set => _type = value; get => _type; }

        [JsonProperty("taxCode")]
        public string TaxCode { set => _taxCode = value; get => _taxCode; }

        [JsonProperty("notes")]
        public string Notes { set => _notes = value; get => _notes; }

        [JsonProperty("userInfo")]
        public UserInfo UserInfo { set => _userInfo = value; get => _userInfo; }

        [JsonProperty("userDetail")]
        public UserDetail UserDetail { set => _userDetail = value; get => _userDetail; }

        [JsonProperty("company")]
        public Company Company { set => _company = value; get => _company; }

        [JsonProperty("workingGroup")]
        public UserGroup WorkingGroup { set; get; }

        [JsonIgnore]
        public decimal? Height => UserInfo?.Height;

        [JsonIgnore]
        public Sex? Gender => UserInfo?.Sex;

        /// <summary>
        /// True only when Type is exactly "D"; string equality is ordinal and case-sensitive, so
        /// "d", "Doctor" or null all give false.
        /// </summary>
        [JsonIgnore]
        public bool IsDoctor => Type == "D";

        /// <summary>
        /// String concatenation treats null as empty, so FirstName null and LastName "X" give " X",
        /// with a leading space.
        /// </summary>
        [JsonIgnore]
        public string FirstAndLastName => FirstName + " " + LastName;

        /// <summary>
        /// Needs UserDetail, its BirthCity and its BirthState all set, or reading it throws
        /// NullReferenceException. Example: city name "A" and state code "B" give "A (B)".
        /// </summary>
        [JsonIgnore]
        public string BirthCityAndProvince => UserDetail.BirthCity.Name + " (" + UserDetail.BirthState.Code + ")";

        #endregion

        #endregion
    }
}
