/*
 * Holds the game's catalogue of in-app purchase entries in one public static array and finds
 * entries in it by their bundle string. The array is built once, when the class is first used, and
 * holds bundle packs, a subscription, a consumable surprise box and single aircraft. Some entries
 * start with purchased set from TGBuildConfig.BUILD_TYPE at build time. Aircraft entries name the
 * packs that contain them through includeOn strings that match pack bundles in the same array.
 * getTGInAppPurchase walks the array in order and returns the first entry whose bundle matches, or
 * null if none does.
 */
using System;
using UnityEngine;
/// <summary>
/// A static class, so it has no instances and its only state is the shared INAPPS array. Any code
/// that changes that array, or the entries in it, changes what every later lookup sees.
/// </summary>
public static class TGInApps  {

	/// <summary>
	/// Returns the catalogue entry for a bundle string by a linear scan, so the cost grows with the
	/// length of INAPPS. For example, "packall" is found on the first element, while "zero" is
	/// found only after every earlier entry has been checked. Because the scan stops at the first
	/// match, if two entries ever had the same bundle, only the one earlier in the array could be
	/// returned. The caller gets the same object the array holds, not a copy.
	/// </summary>
	public static TGInAppPurchase getTGInAppPurchase(string bundle)
	{
		// Reading INAPPS here triggers the static initializer if it has not run yet, so the array
		// is fully built before the loop starts. The field is public and writable, so the loop
		// scans whatever array it holds at the time of the call. If the field were set to null,
		// this foreach would throw, and a null element would make the bundle access below throw
		// too.
		foreach (TGInAppPurchase purchase in INAPPS)
		{
			// Uses the string == operator, which compares by value, ordinally and
			// case-sensitively. So "PackAll" or " packall" does not match "packall". A null
			// argument matches only an entry whose bundle is null, and each entry built here sets
			// a non-null bundle, so passing null falls through to the null return.
			if (purchase.bundle == bundle)
			{
				// Returns the element itself, and TGInAppPurchase is a reference type, since the
				// method can return null. Setting purchased or other fields on the result
				// therefore changes the shared catalogue entry that later lookups and other
				// readers see.
				return purchase;
			}
		}
		// Reached only when no element matched, including when the array is empty. Callers must
		// check for null before reading fields, because an unknown or misspelled bundle string
		// gives null, not an exception.
		return null;
	}

	/// <summary>
	/// The catalogue, built once by this field initializer. Its order is packs first, then the
	/// premiumclub subscription, then the consumable surprisebox, then aircraft grouped under
	/// letter comments. Lookup order follows this array order. Each entry sets bundle, title,
	/// description, purchaseType, tier (a string such as "60" or "2") and screenShotPath. The
	/// purchased value is chosen per entry. The packs listed with it and the surprise box start
	/// purchased only on a Premium build, and premiumclub on any build that is not Free.
	/// airbus_a318, baron_g58 and learjet_75 start purchased on a Paid build. packbeechcraft and
	/// cezna_172 are set to true outright. Entries that omit purchased, such as unlockdepartures,
	/// keep the type's default.
	/// </summary>
	public static TGInAppPurchase[] INAPPS = new TGInAppPurchase[]
	{
		//Packs
		new TGInAppPurchase ()
		{
			bundle = "packall",
			title = "Unlock All Aircraft",
			description = "Get all aircraft and no more Ads!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "60",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "premiumclub",
			title = "Premium Club - Unlimited Fuel and no more Ads!",
			description = "Join now our Premium Club for unlimited fuel amount and remove all in-game ads!",
			purchaseType = TGPurchaseType.Subscription,
			tier = "2",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE != TGBuildType.Free,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packshort",
			title = "All Short Range Aircraft",
			description = "Get all short range aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "15",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packlong",
			title = "All Long Range Aircraft",
			description = "Get all long range aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "25",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "unlockdepartures",
			title = "Unlock All Departures",
			description = "Unlocks all departures from all airplanes",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "2",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall"},
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packboeing",
			title = "All Aircraft included on Boeing Family",
			description = "Get all Boeing aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "30",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packfighters",
			title = "All Aircraft included on Fighters Family",
			description = "Get all Fighter aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "20",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packairbus",
			title = "All Aircraft included on Airbus Family",
			description = "Get all Airbus aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "30",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packembraer",
			title = "All Aircraft included on Embraer Family",
			description = "Get all Embraer aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packcezna",
			title = "All Aircraft included on Cessna Family",
			description = "Get all Cessna aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "1",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packbeechcraft",
			title = "All Aircraft included on Beechcraft Family",
			description = "Get all Beechcraft aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "1",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = true,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packspecials",
			title = "All Aircraft included on Specials Family",
			description = "Get all Specials aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		new TGInAppPurchase ()
		{
			bundle = "packlearjet",
			title = "All Aircraft included on Bombardier Family",
			description = "Get all Learjet aircraft!",
			purchaseType = TGPurchaseType.NonConsumable,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		//Surprise Box
		new TGInAppPurchase ()
		{
			bundle = "surprisebox",
			currencyName = TGInAppsCurrencyName.SURPRISEBOX,
			currencyPurchaseAmount = 1,
			title = "Surprise Box",
			description = "Try your luck! You can get any plane!",
			purchaseType = TGPurchaseType.Consumable,
			tier = "2",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Premium,
			customData = new TGInAppsCustomData()
		},
		//Planes
		/*** A ***/
		new TGInAppPurchase ()
		{
			bundle = "a380_700",
			title = "Airbus A380-700",
			description = "Airbus A380-700 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "369,000kg (814,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "a380_700f",
			title = "Airbus A380-700F",
			description = "Airbus A380-700F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "369,000kg (814,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "a380_800",
			title = "Airbus A380-800",
			description = "Airbus A380-800 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "577,000kg (1,272,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000 lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "1,020 km/h (634 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "a380_800f",
			title = "Airbus A380-800F",
			description = "Airbus A380-800F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "577,000kg (1,272,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000 lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "1,020 km/h (634 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
        new TGInAppPurchase ()
        {
            bundle = "airbus_320",
            title = "Airbus A320",
            description = "Airbus A320 Aircraft",
            purchaseType = TGPurchaseType.NonConsumable,
            purchased = false,
            tier = "5",
            screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
            includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
                posicao = 999,
                engineTypeImage = 1,
                emptyWeight = "37,230 kg (82,078 lbs)",
                maximumWeight = "TO 77t\t(169,756 lbs)<br/>LN 64t (142,198 lbs)",
                crusinSpeed = "904 km/h (562 mph)",
                maximuSpeed = "1000 km/h (624 mph)",
                engineInfos = "2x AE<br/>MODEL V2500<br/>Turbofan engines<br/> <br/>THRUST<br/>27,000 lbf<br/> <br/>RANGE<br/>6,000 nmi, 11,100 km",
				selectedOnGameStart = false
			}
        },
		new TGInAppPurchase ()
		{
			bundle = "airbus_380_900",
			title = "Airbus A380-900",
			description = "Airbus A380-900 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "577,000kg (1,272,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000 lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "1,020 km/h (634 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "airbus_380_900f",
			title = "Airbus A380-900F",
			description = "Airbus A380-900F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "577,000kg (1,272,000lb)",
				maximumWeight = "TO 575t (1,268,000lb)<br/>LN 394t (869,000 lb)",
				crusinSpeed = "900 km/h (560 mph)",
				maximuSpeed = "1,020 km/h (634 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL Trent 900<br/>Turbofan engines<br/> <br/>THRUST<br/>76,000 lbf<br/> <br/>RANGE<br/>8,200 nmi, 15,200 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "airbus_a318",
			title = "Airbus A318-100",
			description = "Airbus A318-100 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Paid,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packairbus","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "39,500kg (87,100lb)",
				maximumWeight = "TO 68t (150,000lb)<br/>LN 57t (127,000 lb)",
				crusinSpeed = "829 km/h (515 mph)",
				maximuSpeed = "871 km/h (541 mph)",
				engineInfos = "2x Pratt & Whitney<br/>MODEL PW6000<br/>56.5 in (1.44 m) fan<br/> <br/>THRUST<br/>22,000-24,000 lbf<br/> <br/>RANGE<br/>4,200 nmi, 7,800 km" ,
				selectedOnGameStart = false
			}
		},
        new TGInAppPurchase ()
        {
            bundle = "airbus_a319",
            title = "Airbus A319-700",
            description = "Airbus A319-700 Aircraft",
            purchaseType = TGPurchaseType.NonConsumable,
            purchased = false,
            tier = "5",
            screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
            includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
                posicao = 999,
                engineTypeImage = 1,
                emptyWeight = "58,500kg (129,000 lb)",
                maximumWeight = "TO 75.5t (166,000lb)<br/>LN 62.5t (138,000lb)",
                crusinSpeed = "829 km/h (515 mph)",
                maximuSpeed = "871 km/h (541 mph)",
                engineInfos = "2x AE<br/>MODEL V2500<br/>Turbofan engines<br/> <br/>THRUST<br/>27,000 lbf<br/> <br/>RANGE<br/>6,000 nmi, 11,100 km",
				selectedOnGameStart = false
			}
        },
        new TGInAppPurchase ()
        {
            bundle = "airbus_a321",
            title = "Airbus A321",
            description = "Airbus A321 Aircraft",
            purchaseType = TGPurchaseType.NonConsumable,
            purchased = false,
            tier = "5",
            screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
            includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
                posicao = 999,
                engineTypeImage = 1,
                emptyWeight = "73.800kg (163,000lb)",
                maximumWeight = "TO 93.5t (206,000lb)<br/>LN 77.8t (172,000 lb)",
                crusinSpeed = "829 km/h (515 mph)",
                maximuSpeed = "871 km/h (541 mph)",
                engineInfos = "2x AE<br/>MODEL V2500<br/>Turbofan engines<br/> <br/>THRUST<br/>27,000 lbf<br/> <br/>RANGE<br/>6,000 nmi, 11,100 km",
				selectedOnGameStart = false
			}
        },
        new TGInAppPurchase ()
        {
            bundle = "airbus_a321f",
            title = "Airbus A321F",
            description = "Airbus A321F Aircraft",
            purchaseType = TGPurchaseType.NonConsumable,
            purchased = false,
            tier = "6",
            screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
            includeOn = new string[]{"packall","packairbus","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
                posicao = 999,
                engineTypeImage = 1,
                emptyWeight = "73.800kg (163,000lb)",
                maximumWeight = "TO 93.5t (206,000lb)<br/>LN 77.8t (172,000 lb)",
                crusinSpeed = "829 km/h (515 mph)",
                maximuSpeed = "871 km/h (541 mph)",
                engineInfos = "2x AE<br/>MODEL V2500<br/>Turbofan engines<br/> <br/>THRUST<br/>27,000 lbf<br/> <br/>RANGE<br/>6,000 nmi, 11,100 km",
				selectedOnGameStart = false
			}
        },
		/*** B ***/
		new TGInAppPurchase ()
		{
			bundle = "baron_g58",
			title = "Baron G58",
			description = "Bart G58 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Paid,
			tier = "3",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packbeechcraft","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 0,
				emptyWeight = "1,431kg (3,156lb)",
				maximumWeight = "2,313kg (5,100lb)",
				crusinSpeed = "333 km/h (207 mph)",
				maximuSpeed = "380 km/h (236 mph)",
				engineInfos = "2x Continental<br/>MODEL O-470<br/>Air-cooled six-cylinder<br/> <br/>THRUST<br/>260 hp (194 kW)<br/> <br/>RANGE<br/>1,085 nmi, 1,746 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_200",
			title = "Boeing 747-200",
			description = "Boeing 747-200 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "172,570 kg (380,510 lbs)",
				maximumWeight = "TO356t (785,000 lbs)<br/>LN255.8t\t(564,000 lbs)",
				crusinSpeed = "895 km/h (556mph)",
				maximuSpeed = "969 km/h (602mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/><br/>THRUST<br/>54,750 lbf<br/><br/>RANGE<br/>6,560 nmi, 12,150 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_200f",
			title = "Boeing 747-200F",
			description = "Boeing 747-200F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "172,570 kg (380,510 lbs)",
				maximumWeight = "TO356t (785,000 lbs)<br/>LN255.8t\t(564,000 lbs)",
				crusinSpeed = "895 km/h (556mph)",
				maximuSpeed = "969 km/h (602mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/><br/>THRUST<br/>54,750 lbf<br/><br/>RANGE<br/>6,560 nmi, 12,150 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_400",
			title = "Boeing 747-400",
			description = "Boeing 747-400 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "187,010 kg (412,300 lb)",
				maximumWeight = "TO412.7t (910,000 lb)<br/>LN295.7t (652,000 lb)",
				crusinSpeed = "933 km/h(580mph)",
				maximuSpeed = "956 km/h(594mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/><br/>THRUST<br/>63,300 lbf<br/><br/>RANGE<br/>7,670 nmi (14,200 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_400f",
			title = "Boeing 747-400F",
			description = "Boeing 747-400F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "187,010 kg (412,300 lb)",
				maximumWeight = "TO412.7t (910,000 lb)<br/>LN295.7t (652,000 lb)",
				crusinSpeed = "933 km/h(580mph)",
				maximuSpeed = "956 km/h(594mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/><br/>THRUST<br/>63,300 lbf<br/><br/>RANGE<br/>7,670 nmi (14,200 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_8i",
			title = "Boeing 747-8i",
			description = "Boeing 747-8i Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "190t (421,000 lbs)",
				maximumWeight = "TO 447t (987,000lb)<br/>LN 390t (880,000lb)",
				crusinSpeed = "917 km/h (570 mph)",
				maximuSpeed = "1100 km/h (685 mph)",
				engineInfos = "4x General Electric<br/>MODEL GEnx<br/>Turbofan engines<br/><br/>THRUST<br/>66,500 lbf<br/><br/>RANGE<br/>7,730 nmi, 14,320 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_8f",
			title = "Boeing 747-8f",
			description = "Boeing 747-8f Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "190t (421,000 lbs)",
				maximumWeight = "TO 447t (987,000lb)<br/>LN 390t (880,000lb)",
				crusinSpeed = "917 km/h (570 mph)",
				maximuSpeed = "1100 km/h (685 mph)",
				engineInfos = "4x General Electric<br/>MODEL GEnx<br/>Turbofan engines<br/><br/>THRUST<br/>66,500 lbf<br/><br/>RANGE<br/>7,730 nmi, 14,320 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_sca",
			title = "Boeing 747 SCA",
			description = "Boeing 747 SCA Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "172,100 kg (379,500 lb)",
				maximumWeight = "TO333t (735,000 lb)<br/>LN255.8t (564,000 lb)",
				crusinSpeed = "907 km/h (563mph)",
				maximuSpeed = "977 km/h (607mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/> <br/>THRUST<br/>51,600 lbf<br/> <br/>RANGE<br/>4,620 nmi (8,560 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_sophia",
			title = "Boeing 747 Sophia",
			description = "Boeing 747 Sophia Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "10",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "152,900 kg (337,100 lb)",
				maximumWeight = "TO 320t (700,000 lb)<br/>LN204t\t(450,000 lb)",
				crusinSpeed = "914 km/h(568 mph)",
				maximuSpeed = "977 km/h(607 mph)",
				engineInfos = "4x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/><br/>THRUST<br/>56,900 lbf<br/><br/>RANGE<br/>5,830 nmi (10,800 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_747_vc25",
			title = "Boeing 747 VC25",
			description = "Boeing 747 VC25 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "220,128kg (485,300lb)",
				maximumWeight = "TO 447t (987,000lb)<br/>LN 312t (688,000lb)",
				crusinSpeed = "933 km/h (580 mph)",
				maximuSpeed = "1,182 km/h (734 mph)",
				engineInfos = "4x General Electric<br/>MODEL GEnx<br/>Turbofan engines<br/><br/>THRUST<br/>66,500 lbf<br/><br/>RANGE<br/>7,730 nmi, 14,320 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_757_200",
			title = "Boeing 757-200",
			description = "Boeing 757-200 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "59,300kg (130,730 lb)",
				maximumWeight = "TO 99.7t (220,000 lb)<br/>LN 89.8t (198,000 lb)",
				crusinSpeed = "850km/h (528mph)",
				maximuSpeed = "913km/h (567mph)",
				engineInfos = "2x Rolls-Royce<br/>MODEL RB211<br/>Turbofan Engines<br/><br/>THRUST<br/>37,318 lbf<br/><br/>RANGE<br/>2,290 Nm (4,240 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_757_200f",
			title = "Boeing 757-200F",
			description = "Boeing 757-200F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "59,300kg (130,730 lb)",
				maximumWeight = "TO 99.7t (220,000 lb)<br/>LN 89.8t (198,000 lb)",
				crusinSpeed = "850km/h (528mph)",
				maximuSpeed = "913km/h (567mph)",
				engineInfos = "2x Rolls-Royce<br/>MODEL RB211<br/>Turbofan Engines<br/><br/>THRUST<br/>37,318 lbf<br/><br/>RANGE<br/>2,290 Nm (4,240 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_757_300",
			title = "Boeing 757-300",
			description = "Boeing 757-300 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "57,840kg (127,520lb)",
				maximumWeight = "TO 115t (255,000lb)<br/>LN 84t (189,000 lb)",
				crusinSpeed = "850 km/h (530 mph)",
				maximuSpeed = "913 km/h (567 mph)",
				engineInfos = "2x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/> <br/>THRUST<br/>43,500 lbf<br/> <br/>RANGE<br/>3,595 nmi, 6,658 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_757_300f",
			title = "Boeing 757-300F",
			description = "Boeing 757-300F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "57,840kg (127,520lb)",
				maximumWeight = "TO 115t (255,000lb)<br/>LN 84t (189,000 lb)",
				crusinSpeed = "850 km/h (530 mph)",
				maximuSpeed = "913 km/h (567 mph)",
				engineInfos = "2x Rolls-Royce<br/>MODEL RB211<br/>Turbofan engines<br/> <br/>THRUST<br/>43,500 lbf<br/> <br/>RANGE<br/>3,595 nmi, 6,658 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_200",
			title = "Boeing 777-200",
			description = "Boeing 777-200 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "135,850 kg (299,550 lb)",
				maximumWeight = "TO 247.2t (545,000 lb)<br/>LN 201.8t (445,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>38,600 lbf<br/><br/>RANGE<br/>5,240 nmi (9,700 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_200f",
			title = "Boeing 777-200F",
			description = "Boeing 777-200F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "135.8t (299,550 lb)",
				maximumWeight = "TO 247.2t (545,000 lb)<br/>LN 201.8t (445,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>38,600 lbf<br/><br/>RANGE<br/>5,240 nmi (9,700 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_300",
			title = "Boeing 777-300",
			description = "Boeing 777-300 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "160.5t (353,800 lb)",
				maximumWeight = "TO 299.3t (660,000 lb)<br/>LN 237.6t (524,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>49,000 lbf<br/><br/>RANGE<br/>6,030 nmi (11,165 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_300f",
			title = "Boeing 777-300F",
			description = "Boeing 777-300F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "160.5t (353,800 lb)",
				maximumWeight = "TO 299.3t (660,000 lb)<br/>LN 237.6t (524,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>49,000 lbf<br/><br/>RANGE<br/>6,030 nmi (11,165 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_9x",
			title = "Boeing 777-9x",
			description = "Boeing 777-9x Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "167.8t (370,000 lb)",
				maximumWeight = "TO 351.5t (775,000 lb)<br/>LN 251.2t (554,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>57,650 lbf<br/><br/>RANGE<br/>7,370 nmi (13,650 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "boing_777_9xf",
			title = "Boeing 777-9xF",
			description = "Boeing 777-9xF Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packboeing","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "167.8t (370,000 lb)",
				maximumWeight = "TO 351.5t (775,000 lb)<br/>LN 251.2t (554,000 lb)",
				crusinSpeed = "892 km/h (554 mph)",
				maximuSpeed = "945 km/h (587 mph)",
				engineInfos = "2x General Electric<br/>MODEL GE90<br/>Turbofan engines<br/><br/>THRUST<br/>57,650 lbf<br/><br/>RANGE<br/>7,370 nmi (13,650 km)",
				selectedOnGameStart = false
			}
		},
		/*** C ***/
		new TGInAppPurchase ()
		{
			bundle = "camel",
			title = "Sopwith Camel",
			description = "Sopwith Camel Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 4,
				emptyWeight = "420 kg (916 lb)",
				maximumWeight = "TO660 kg (1,455 lb)",
				crusinSpeed = "157 km/h (97.5 mph)",
				maximuSpeed = "168 km/h (104.5 mph)",
				engineInfos = "1x Clerget<br/>MODEL 9B<br/>Rotary engines<br/><br/>RANGE<br/>260nmi (485 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "cezna_172",
			title = "Cessna 172",
			description = "Cesna 172 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = true,
			tier = "2",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packcezna","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "767kg (1,691lb)",
				maximumWeight = "1,111kg (2,450 lb)",
				crusinSpeed = "226 km/h (140 mph)",
				maximuSpeed = "302 km/h (188 mph)",
				engineInfos = "1x Lycoming<br/>MODEL O-360<br/>four cylinder<br/> <br/>HORSE POWER<br/>160 hp (120 kW)<br/> <br/>RANGE<br/>696 nmi, 1,289 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "cezna_182",
			title = "Cessna 182",
			description = "Cesna 182 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "2",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packcezna","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "894 kg (1,970 lb )",
				maximumWeight = "TO 1406 kg (3,100 lb)",
				crusinSpeed = "269 km/h (167 mph)",
				maximuSpeed = "278 km/h (173 mph)",
				engineInfos = "1x Lycoming Engines<br/>MODEL IO-540<br/>Piston engine<br/><br/>RANGE<br/>930 nmi (1,722 km)" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "corsair_new",
			title = "Corsair F4U1A Modern",
			description = "Corsair F4U1A Modern Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "4,565 kg (10,064 lb)",
				maximumWeight = "TO 6,765 kg (14,914 lb)",
				crusinSpeed = "519 km/h (323 mph)",
				maximuSpeed = "815 km/h (506 mph)",
				engineInfos = "1x Pratt & Whitney<br/>MODEL R-2800<br/>Radial engine<br/><br/>RANGE<br/>873 nmi (1,617 km)",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "corsair_old",
			title = "Corsair F4U1A Old",
			description = "Corsair F4U1A Old Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "4,565 kg (10,064 lb)",
				maximumWeight = "TO 6,765 kg (14,914 lb)",
				crusinSpeed = "519 km/h (323 mph)",
				maximuSpeed = "815 km/h (506 mph)",
				engineInfos = "1x Pratt & Whitney<br/>MODEL R-2800<br/>Radial engine<br/><br/>RANGE<br/>873 nmi (1,617 km)",
				selectedOnGameStart = false
			}
		},
		/*** D ***/
		new TGInAppPurchase ()
		{
			bundle = "drone_guardian",
			title = "Drone MQ9 Guardian",
			description = "Drone MQ9 Guardian Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 0,
				emptyWeight = "2,223 kg (4,901 lb)",
				maximumWeight = "4,760 kg (10,494 lb)",
				crusinSpeed = "313 km/h (194 mph)",
				maximuSpeed = "482 km/h (300 mph)",
				engineInfos = "1x Honeywell<br/>MODEL TPE331-10<br/>Turboprop engine",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "drone_predator",
			title = "Drone MQ9 Predator",
			description = "Drone MQ9 Predator Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 0,
				emptyWeight = "512kg\u00A0(1,130lb)",
				maximumWeight = "1,020kg\u00A0(2,250lb)",
				crusinSpeed = "165\u00A0km/h (97mph)",
				maximuSpeed = "217\u00A0km/h (135mph)",
				engineInfos = "1 × Rotax 914",
				selectedOnGameStart = false
			}
		},
		/*** E ***/
		new TGInAppPurchase ()
		{
			bundle = "embrar_170",
			title = "Embraer E170",
			description = "Embraer E170 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "7",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "21,140kg (46,610lb)",
				maximumWeight = "TO 35t (79,340lb)<br/>LN 27t (60,600lb)",
				crusinSpeed = "720 km/h (447 mph)",
				maximuSpeed = "890 km/h (553 mph)",
				engineInfos = "2x General Electric<br/>MODEL CF34<br/>Turbofan engines<br/> <br/>THRUST<br/>13,800 lbf<br/> <br/>RANGE<br/>1,800 nmi, 3,334 km" ,
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "embrar_175",
			title = "Embraer 175",
			description = "Embraer 175 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "21,810kg (48,082lb)",
				maximumWeight = "40,370kg (89,000lb)",
				crusinSpeed = "850 km/h (528mhp)",
				maximuSpeed = "890km/h (553mhp)",
				engineInfos = "2x GE CF34-8E<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "embrar_190",
			title = "Embraer 190",
			description = "Embraer 190 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "28,080kg (61,905lb)",
				maximumWeight = "51,800kg (114,199lb)",
				crusinSpeed = "850 km/h (528mhp)",
				maximuSpeed = "890km/h (553mhp)",
				engineInfos = "2x GE CF34-10E<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "embrar_190f",
			title = "Embraer 190F",
			description = "Embraer 190F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "28,080kg (61,905lb)",
				maximumWeight = "51,800kg (114,199lb)",
				crusinSpeed = "850 km/h (528mhp)",
				maximuSpeed = "890km/h (553mhp)",
				engineInfos = "2x GE CF34-10E<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "embrar_195",
			title = "Embraer 195",
			description = "Embraer 195 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "6",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "28,970kg (63,867lb)",
				maximumWeight = "52,290kg (115,279lb)",
				crusinSpeed = "850 km/h (528mhp)",
				maximuSpeed = "890km/h (553mhp)",
				engineInfos = "2x GE CF34-10E<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "embrar_195f",
			title = "Embraer 195F",
			description = "Embraer 195F Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "6",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packembraer","packlong"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "28,970kg (63,867lb)",
				maximumWeight = "52,290kg (115,279lb)",
				crusinSpeed = "850 km/h (528mhp)",
				maximuSpeed = "890km/h (553mhp)",
				engineInfos = "2x GE CF34-10E<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		/*** F ***/
		new TGInAppPurchase ()
		{
			bundle = "f117",
			title = "Fighter F-117 Stealth",
			description = "Fighter F-117 Stealth Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "8",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "13,380kg\u00A0(29,500lb)",
				maximumWeight = "23,800kg\u00A0(52,500lb)",
				crusinSpeed = "993km/h (617\u00A0mph)",
				maximuSpeed = "Over Mach 1",
				engineInfos = "2× General Electric<br/>F404-F1D2<br/>turbofans",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "f14",
			title = "Fighter F-14",
			description = "Fighter F-14 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "8",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "19,838kg\u00A0(43,700lb)",
				maximumWeight = "33,720kg\u00A0(74,300lb)",
				crusinSpeed = "720km/h (447mph)",
				maximuSpeed = "2,485km/h (1,544mph)",
				engineInfos = "2 × Turbofans<br/>General Electric<br/>F110-GE-400",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "f15",
			title = "Fighter F-15",
			description = "Fighter F-15 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "8",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "12,700kg\u00A0(28,000lb)",
				maximumWeight = "30,845kg\u00A0(68,000lb)",
				crusinSpeed = "2,652km/h (1,648mph).",
				maximuSpeed = "2,665km/h (1,656mph)",
				engineInfos = "2 x turbofans<br/>Pratt & Whitney<br/>F100-100",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "f22",
			title = "Fighter F-22 Lightning",
			description = "Fighter F-22 Lightning Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "8",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 2,
				emptyWeight = "14,365kg\u00A0(31,700lb)",
				maximumWeight = "27,216kg\u00A0(60,000lb)",
				crusinSpeed = "1,960km/h (1,218mph)",
				maximuSpeed = "2,410\u00A0km/h (1,497mph)",
				engineInfos = "2 × Pratt & Whitney<br/>F119-PW-100 turbofans<br/>with thrust vectoring<br/>in pitch-axis",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "fokker_dr1",
			title = "Fokker DR 1",
			description = "Fokker DR 1 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "406kg\u00A0(895lb)",
				maximumWeight = "586kg\u00A0(1,290lb)",
				crusinSpeed = "72 km/h (45 mph)",
				maximuSpeed = "185km/h (115 mph)",
				engineInfos = "Oberursel rotary/110",
				selectedOnGameStart = false
			}
		},
		/*** L ***/
		new TGInAppPurchase ()
		{
			bundle = "learjet_60",
			title = "Learjet 60XL",
			description = "Leejet 60XL Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packlearjet","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "6,641kg (14,640lb)",
				maximumWeight = "10,660kg (23,500 lb)",
				crusinSpeed = "778 km/h (484 mph)",
				maximuSpeed = "840 km/h (522 mph)",
				engineInfos = "2x Pratt & Whitney<br/>MODEL PW305A<br/>Turbofan<br/> <br/>THRUST<br/>4,600 lbf (20.46 kN)<br/> <br/>RANGE<br/>2,409 nmi, 4,461 km",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "learjet_70",
			title = "Learjet 70",
			description = "Learjet 70 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packlearjet","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "6,300kg (13,890lb)",
				maximumWeight = "9,75kg (21,500lb)",
				crusinSpeed = "796km/h (494\u00A0mph)",
				maximuSpeed = "861km/h (535\u00A0mph)",
				engineInfos = "2 × Honeywell<br/>MODEL TFE731-40BR<br/>Turbine",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "learjet_75",
			title = "Learjet 75",
			description = "Leejet 75 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = TGBuildConfig.BUILD_TYPE == TGBuildType.Paid,
			tier = "4",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packlearjet","packshort"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 1,
				emptyWeight = "6,300kg (13,890 lb)",
				maximumWeight = "9,752kg (21,500 lb)",
				crusinSpeed = "750 km/h (465 mph)",
				maximuSpeed = "860 km/h (535 mph)",
				engineInfos = "2x Honeywell<br/>MODEL TFE731-40BR<br/>Turbine<br/> <br/>THRUST<br/>3,850 lbf (17.1 kN)<br/> <br/>RANGE<br/>2,040 nmi, 3,778 km",
				selectedOnGameStart = false
			}
		},
		/*** M ***/
		new TGInAppPurchase ()
		{
			bundle = "me_109",
			title = "ME Bf 109",
			description = "ME Bf 109 Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 0,
				emptyWeight = "2,247kg (5,893lb)",
				maximumWeight = "3,400kg (7,495lb)",
				crusinSpeed = "590km/h (365mph)",
				maximuSpeed = "640km/h (398mph)",
				engineInfos = "Daimler-Benz DB 605A-1<br/>liquid-cooled inverted V12",
				selectedOnGameStart = false
			}
		},
		/*** P ***/
		new TGInAppPurchase ()
		{
			bundle = "p51",
			title = "P-51 Mustng",
			description = "P-51 Mustng Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 0,
				emptyWeight = "3,465kg\u00A0(7,640lb)",
				maximumWeight = "4,175kg\u00A0(9,200lb)",
				crusinSpeed = "580\u00A0km/h\u00A0(360 mph)",
				maximuSpeed = "703\u00A0km/h (437 mph)",
				engineInfos = "Packard V-1650-7 V12",
				selectedOnGameStart = false
			}
		},
		/*** R ***/
		new TGInAppPurchase ()
		{
			bundle = "redbaron",
			title = "Famous Red Baron",
			description = "Famous Red Baron Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "406kg\u00A0(895lb)",
				maximumWeight = "586kg\u00A0(1,290lb)",
				crusinSpeed = "72 km/h (45 mph)",
				maximuSpeed = "185km/h (115 mph)",
				engineInfos = "Oberursel rotary/110",
				selectedOnGameStart = false
			}
		},
		/*** S ***/
		new TGInAppPurchase ()
		{
			bundle = "spaceshuttle_a",
			title = "Atlantis",
			description = "Atlantis Space Shuttle Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "179,097kg (375,000lb)",
				maximumWeight = "213,188kg (470,000lb)",
				crusinSpeed = string.Empty,
				maximuSpeed = "27,358km/h<br/>(17,000mph)",
				engineInfos = "Solid Rocket Boosters",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "spaceshuttle_b",
			title = "Challenger",
			description = "Challenger Space Shuttle Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "179,097kg (375,000lb)",
				maximumWeight = "213,188kg (470,000lb)",
				crusinSpeed = string.Empty,
				maximuSpeed = "27,358km/h<br/>(17,000mph)",
				engineInfos = "Solid Rocket Boosters",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "spaceshuttle_c",
			title = "Columbia",
			description = "Columbia Space Shuttle Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "179,097kg (375,000lb)",
				maximumWeight = "213,188kg (470,000lb)",
				crusinSpeed = string.Empty,
				maximuSpeed = "27,358km/h<br/>(17,000mph)",
				engineInfos = "Solid Rocket Boosters",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "spaceshuttle_d",
			title = "Discovery",
			description = "Discovery Space Shuttle Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "179,097kg (375,000lb)",
				maximumWeight = "213,188kg (470,000lb)",
				crusinSpeed = string.Empty,
				maximuSpeed = "27,358km/h<br/>(17,000mph)",
				engineInfos = "Solid Rocket Boosters",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "spaceshuttle_e",
			title = "Endeavour",
			description = "Endeavour Space Shuttle Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packspecials"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "179,097kg (375,000lb)",
				maximumWeight = "213,188kg (470,000lb)",
				crusinSpeed = string.Empty,
				maximuSpeed = "27,358km/h<br/>(17,000mph)",
				engineInfos = "Solid Rocket Boosters",
				selectedOnGameStart = false
			}
		},
		new TGInAppPurchase ()
		{
			bundle = "spitfire",
			title = "Supermarine Spitfire",
			description = "Supermarine Spitfire Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "1,953kg\u00A0(4,310lb)",
				maximumWeight = "2,692kg\u00A0(5,930lb)",
				crusinSpeed = "511\u00A0km/h (318 mph)",
				maximuSpeed = "582\u00A0km/h (361 mph)",
				engineInfos = "Rolls-Royce Merlin 45<br/>Supercharged V12 Engine<br/>1,470 HP at 9,250\u00A0feet",
				selectedOnGameStart = false
			}
		},
		/*** Z ***/
		new TGInAppPurchase ()
		{
			bundle = "zero",
			title = "Mitsub A6M Zero",
			description = "Mitsub A6M Zero Aircraft",
			purchaseType = TGPurchaseType.NonConsumable,
			purchased = false,
			tier = "5",
			screenShotPath = "/GameDev/ProFlightSimulator2/ss01.png",
			includeOn = new string[]{"packall","packfighters"},
			customData = new TGInAppsCustomData()
			{
				isAircraft = true,
				posicao = 999,
				engineTypeImage = 3,
				emptyWeight = "1,680 kg (3,704 lb)",
				maximumWeight = "2,796 kg (6,164 lb)",
				crusinSpeed = "370 km/h (230 mph)",
				maximuSpeed = "534 km/h (332 mph)",
				engineInfos = "Mitsubishi NK1F Sake<br/>Engine 980HP at<br/>19,685 feet",
				selectedOnGameStart = false
			}
		}
		};
}
