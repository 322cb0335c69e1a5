/*
 * Plain string container for a player's registration fields, without validation.
 */
using UnityEngine;

public class registrationDTO {

		public string id;
		public string playerName;
		public string gender;
		public string country;
		public string email;
		public string mobileNumber;


}
