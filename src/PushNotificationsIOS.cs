/*
 * An empty MonoBehaviour; attaching it to an object adds no behaviour.
 */
using UnityEngine;
using UnityEngine.iOS;


public class PushNotificationsIOS : MonoBehaviour {

}
