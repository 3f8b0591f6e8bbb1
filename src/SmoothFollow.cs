/// <summary>
/// The player camera's follow_new, which also knows whether it follows the golf cart.
/// </summary>
public class SmoothFollow : follow_new {

	public bool isGolfCart;
}
