// Stand-in for the billing store: every purchase is answered unpaid; only a test's own call to
// PayNext lets the next one succeed.
namespace UnityEngine.Purchasing {
	public static class Store {
		static bool payNext;
		public static void PayNext(){ payNext=true; }
		public static bool Purchase(string productId){
			bool paid=payNext;
			payNext=false;
			return paid;
		}
	}
}
