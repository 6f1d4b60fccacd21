/// <summary>
/// The five showroom buttons; GallaryCar.cargallary picks which one a button is.
/// </summary>
public enum CAR_GALLARY {
	CAR_NEXT,
	CAR_PREV,
	CAR_BUY,
	CAR_SELECT,
	CAR_Back
}
