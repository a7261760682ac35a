public class potion {

	public string name;

	public int effect;

	public string effectColor;

	public string effectDescriptionLabel;

	public string effectDescriptionDrink;

	public potion(string name, int effect, string color) {
		this.name = name;
		this.effect = effect;
		this.effectColor = color;

		switch (effect) {
		case 0:
			effectDescriptionLabel = "-20% Health";
			effectDescriptionDrink = "I lost a fifth of my health";
			break;
		case 1:
			effectDescriptionLabel = "+1 Damage";
			effectDescriptionDrink = "I feel stronger. +1 Damage";
			break;
		case 2:
			effectDescriptionLabel = "+17% Max health";
			effectDescriptionDrink = "I feel healthier. +17% Max health";
			break;
		case 3:
			effectDescriptionLabel = "-3 Damage";
			effectDescriptionDrink = "I feel weaker. -3 Damage";
			break;
		case 4:
			effectDescriptionLabel = "+8 Attack speed";
			effectDescriptionDrink = "I feel faster. +8 Attack speed";
			break;
		case 5:
			effectDescriptionLabel = "-16 Attack speed";
			effectDescriptionDrink = "I feel slower. -16 Attack speed";
			break;
		}
	}
}
