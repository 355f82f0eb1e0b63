/*
 * Routes per-seat calls by index to the matching Customer or ServingDish, so index n in customer
 * and servingDish must describe the same seat. Served and time-up notices pass straight on to
 * GameManager. Awake keeps the first instance as the shared singleton.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
public class CustomersManager : MonoBehaviour
{
		public static CustomersManager instance;
		public Customer[] customer;
		public ServingDish[] servingDish;
		void Awake ()
		{
				if (instance == null) {
						instance = this;
				}
		}

		/// <summary>
		/// Nothing here checks the index; one outside either array throws IndexOutOfRangeException.
		/// </summary>
		public void sendCustomerWithOrder (int customerNumber,JsonData jsonData)
		{
				customer [customerNumber].sendCustomer (jsonData);
		}

		public void itemRecievedOnCustomer (int customerNumber,string itemName)
		{
				customer [customerNumber].itemRecieved (itemName);
		}

	public void AssignItemsToDishes(List<string> itemNames, int customerNumber)
		{
			servingDish [customerNumber].assignItemsName (itemNames);
		}

	public void clearDishData(int customerNumber)
		{
			servingDish [customerNumber].clearData ();
		}

		public void customerServedSendNextIfAvailable (int customerNumber)
		{
				GameManager.instance.customerServedSendNextIfAvailable (customerNumber);
		}

		public void customerTimesUpSendNextIfAvailable (int customerNumber)
		{
				GameManager.instance.customerTimesUpSendNextIfAvailable (customerNumber);
		}

		/// <summary>
		/// Sends the time-up call to every entry in customer.
		/// </summary>
		public void sendAllCustomersBackTimesUp ()
		{
				for (int i = 0; i < customer.Length; i++) {
						customer [i].sendAllCustomersBackTimesUp ();
				}
		}
}
