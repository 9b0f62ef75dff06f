// Stand-in for the app store billing SDK: lists the products (id, price) it is initialised with
// and answers every purchase unpaid. Only a test's own code may set PayForTests to make it pay.
using System;
using System.Collections.Generic;

public class BillingStore
{
	public class Product
	{
		public string id;
		public string price;
	}

	/// <summary>False: every purchase is answered unpaid. Set only by tests.</summary>
	public static bool PayForTests;

	public readonly List<Product> Products = new List<Product>();

	public BillingStore(IEnumerable<Product> products)
	{
		Products.AddRange(products);
	}

	/// <summary>Answers at once: onResult(id, paid).</summary>
	public void Purchase(string id, Action<string, bool> onResult)
	{
		bool paid = PayForTests && Products.Exists(p => p.id == id);
		Console.WriteLine("[Store] purchase " + id + ": " + (paid ? "paid" : "not paid"));
		onResult(id, paid);
	}
}
