using System.Data;

namespace Personal_Touch
{
	/// <summary>
	/// Reads one of ShoppingList's lists: (category, food group, item) -> DataSet.
	/// </summary>
	public delegate DataSet DelegateReadList(string CategoryName, string FoodGroup, string MerchName);
}
