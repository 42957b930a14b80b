using PlayFab.ClientModels;

using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	// Script Description
	// Used to get Title News Item from PlayFab.
	[ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Connected API")]
	[Tooltip("Retrieves the Title News Item properties.")]
	public class PVUEActionsClientGetTitleNewsItemProperties : FsmStateAction
	{
		#region Private Variables

		[ActionSection("Request Properties")]
		

		[UIHint(UIHint.Variable)]
		[ObjectType(typeof(WeltaLin.ClientModels.TitleNewsItem))]
		[Tooltip("Which title news item is being requested?")]
		public FsmObject titleNews;

		[Tooltip("The index of the item requested from the Title News.")]
		public FsmInt index;
		
		[ActionSection("Response Properties")]
		

		[Tooltip("Date and time when the news items was posted. (Read Only)")]
		public FsmString timeStamp;
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Key in Key-Value pair. (Read Only)")]
		public FsmString newsID;
		[Tooltip("Price of this item in virtual currencies and 'RM' (the base Real Money purchase price, in USD pennies). Value in Key-Value pair. (Read Only)")]
		public FsmString title;
		[Tooltip("Override prices for this item for specific currencies. Key in Key-Value pair. (Read Only)")]
		public FsmString body;
		
		[ActionSection("Miscellaneous Properties")]
		

		[Tooltip("Turn on the provide the debug info.")]
		public bool log;
		#endregion
		
		public override void OnEnter()
		{
			/////////////////////////////////////////////
			//	GET CLASS
			WeltaLin.ClientModels.TitleNewsItem retrieveTitleNewsClass = titleNews.Value as WeltaLin.ClientModels.TitleNewsItem;
			// A null or mistyped titleNews object gives a null cast and this line throws; index is
			// not used by this action.
			TitleNewsItem retrieveTitleNews = retrieveTitleNewsClass.titleNewsItem;
			//	RESULT DATA: (Documentation Notes)
			timeStamp.Value = retrieveTitleNews.Timestamp.ToString(); // Date and time when the news items was posted.
			newsID.Value = retrieveTitleNews.NewsId; // Unique identifier of the news.
			title.Value = retrieveTitleNews.Title; // Title of this news items.
			body.Value = retrieveTitleNews.Body; // Body of the news item.
			
			// The action completes at once and sends no event.
			Finish();
		}
	}
}
