/*
 * Sample MonoBehaviour that, on Start, builds a Parse user and begins its sign-up, then queries
 * BigObject rows that have a level1 field and prints each value.
 */
using UnityEngine;
using System.Collections;
using System.Threading.Tasks;
using Parse;
using System.Collections.Generic;
public class parseSample : MonoBehaviour {
	// Use this for initialization
	void Start () {
	

		ParseUser user = new ParseUser () { 
			Username = "jdoe_Test2", 
			Password = "YOUR_PASSWORD", 
			Email = "jdoe@mail.example"
		};
		Task signUpTask = user.SignUpAsync ();
		var query = ParseObject.GetQuery ("BigObject").WhereExists("level1");
		// The continuation runs once the query task completes; on failure it prints the inner
		// exception message and returns without touching results.
		query.FindAsync ().ContinueWith ((t) =>
		                                 {
			if (t.IsFaulted)
			{
				MonoBehaviour.print("query failed:::" + t.Exception.InnerException.Message);
				return;
			}
			IEnumerable<ParseObject> results = t.Result;

			MonoBehaviour.print("results:::"+results);
			foreach (ParseObject obj in results)
			{
				print("foreachhhhhh");

				// Get<int> reads each returned object's level1 field as an int.
				int myNumber = obj.Get<int>("level1");

				print("myNumber:::"+myNumber);
			}
		});

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
