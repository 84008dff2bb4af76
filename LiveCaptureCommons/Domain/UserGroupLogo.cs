/*
 * Pairs a user group with a logo string under the JSON keys "userGroup" and "logo"; unlike
 * UserGroup it does not inherit DomainBase.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class UserGroupLogo
    {
        #region Fields

        private UserGroup _userGroup;
        private string _logo;

        #endregion

        #region Properties

        [JsonProperty("userGroup")]
        public UserGroup UserGroup { set => _userGroup = value; get => _userGroup; }

        [JsonProperty("logo")]
        public string Logo { set => _logo = value; get => _logo; }

        #endregion
    }
}
