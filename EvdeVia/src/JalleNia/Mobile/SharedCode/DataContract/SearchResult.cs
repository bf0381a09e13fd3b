/*
 * One application's block of search results. Setting Application or Results stamps every item with
 * a discriminator chosen from Application: "forums" gives Topic, "users" gives Member, and
 * anything else gives Unknown. Id is a lazily cached hash of Application.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleNia.Mobile.SharedCode.DataContract
{
	public class SearchResult: IHasTypeDiscriminator
	{

		public const string ApplicationForums = "forums";
		public const string ApplicationUsers = "users";
		public const string ApplicationGlobal = "global";
		public const string ParameterSearchType = "searchType";
		public const string ParameterUserId = "userId";

		public const string SearchTypeNew = "new";
		public const string SearchTypeUser = "user";
		public const string SearchTypeFollow = "follow";

		#region Properties

		private string application;
		public string Application
		{
			get { return application; }
			set
			{
				// When the value is unchanged, re-stamping is skipped.
				if (application == value) return;

				application = value;
				SetItemsDiscriminator(application);
			}
		}

		public string ContentType { get; set; }
		public int TotalResults { get; set; }

		private IEnumerable<SearchResultItem> results;
		public IEnumerable<SearchResultItem> Results
		{
			get { return results; }
			set
			{
				results = value;
				// A blank Application leaves the items unstamped until Application is set.
				if (!String.IsNullOrWhiteSpace(Application))
				{
					SetItemsDiscriminator(Application);
				}
			}
		}
		#endregion

		#region IHasTypeDiscriminator

		int id = -1;
		public int Id
		{
			get
			{
				// The Id is cached after the first positive hash, so later Application changes
				// keep the old Id. A hash of zero or below is recomputed on each read. Application
				// must not be null here.
				if (id <= 0)
				{
					id = this.GenerateId();
				}
				return id;
			}
			set { }
		}

		public TypeDiscriminator Discriminator
		{
			get { return TypeDiscriminator.SearchResult; }
		}
		#endregion

		public SearchResult()
		{
			
		}
        /// <summary>
        /// Generates Id of the search result from its application.
        /// </summary>
        /// <returns>Object Id as <c>int</c>.</returns>
		public int GenerateId()
		{
			return Application.GetHashCode();
		}

		private void SetItemsDiscriminator(string applicationValue)
		{
			// Items are changed in place, so the stamps persist only if Results yields the same
			// objects each time, as a List does.
			if (Results == null) return;

			TypeDiscriminator discriminator = TypeDiscriminator.Unknown;
			switch (applicationValue)
			{
				case ApplicationForums:
					discriminator = TypeDiscriminator.Topic;
					break;

				case ApplicationUsers:
					discriminator = TypeDiscriminator.Member;
					break;

			}

			foreach (var result in Results)
			{
				result.Discriminator = discriminator;
			}
		}

		public string GetApplicationTitle()
		{
			switch (Application)
			{
				case ApplicationForums: return "Forums";
				case ApplicationUsers: return "Users";
			}

			// Other applications, such as "global", are returned unchanged as the title.
			return Application;
		}
	}
}
