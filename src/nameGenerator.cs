/*
 * Builds random uppercase names by appending consonants and vowels in one of seven fixed patterns
 * chosen by nameBase. The static generatedName buffer is reset at each call, so a result never
 * depends on an earlier call.
 */
using UnityEngine;

public class nameGenerator : MonoBehaviour {
	
	private static char[] consonants = {'B', 'C', 'D', 'F', 'G', 'H', 'J', 'K', 'L', 'M', 'N', 'P', 'R', 'S', 'T', 'V'};
	
	private static char[] vowels = {'A', 'E', 'I', 'O', 'U', 'Y'};
	
	public static string generatedName = string.Empty;
	
	
	
	public static void addChar(bool isVowel, bool isUppercase = false) {
		if(isVowel){
			// Integer Random.Range excludes the upper bound, so each index stays inside the array.
			generatedName += vowels[UnityEngine.Random.Range(0, vowels.Length)];
		}
		else if(!isVowel) {
			generatedName += consonants[UnityEngine.Random.Range(0, consonants.Length)];
		}
	}
	
	public static string generateName (int nameBase) {
		generatedName = string.Empty;
		
		switch (nameBase) {
		
		case 1:
			// Pattern consonant, vowel, consonant, consonant, vowel, consonant, e.g. B, A, L, M,
			// I, S gives BALMIS.
			addChar(false);
			addChar(true);
			addChar(false);
			addChar(false);
			addChar(true);
			addChar(false);
			break;
			
		case 2:
			addChar(false);
			addChar(true);
			addChar(true);
			addChar(false);
			addChar(false);
			addChar(true);
			break;
			
		case 3:
			addChar(false);
			addChar(true);
			addChar(false);
			addChar(false);
			addChar(true);
			break;
		
		case 4:
			addChar(true);
			addChar(false);
			addChar(true);
			addChar(false);
			addChar(true);
			break;
			
		case 5:
			addChar(false);
			addChar(true);
			addChar(true);
			addChar(false);
			addChar(true);
			break;
			
		case 6:
			addChar(false);
			addChar(true);
			addChar(false);
			addChar(true);
			break;
			
		case 7:
			addChar(true);
			addChar(false);
			addChar(false);
			addChar(true);
			break;
		
		
		
		default:
			// Any nameBase outside 1 to 7 returns this text instead of a name.
			return("name generator fail");
		
		}
		
		return(generatedName);
	}
		
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
