// Stand-in for the GameAnalytics SDK: design events are printed, nothing is sent.
using System;

namespace GA {
	static public class API {
		static public class Design {
			static public void NewEvent(string eventName) {
				Console.WriteLine("GA design event: " + eventName);
			}

			static public void NewEvent(string eventName, float eventValue) {
				Console.WriteLine("GA design event: " + eventName + " = " + eventValue);
			}
		}
	}
}
