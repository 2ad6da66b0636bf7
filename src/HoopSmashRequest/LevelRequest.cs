/*
 * Sends one Kanga search whose criteria are the level search followed by the given set, passing
 * all three callbacks on unchanged.
 */
using System;
using System.Collections;
using System.Linq;
using KangaRequests;

namespace HoopSmashRequest
{
	public static class LevelRequest
	{
		public static void GetLevels(BaseOptions options, Kanga.CacheSearchCriteria levelSearch, Kanga.CacheSearchCriteria[] criteriaSet,
			Action<Hashtable> failCallback, Action<Kanga.ResponseObjectHandler> callback, Action<Kanga.ResponseObjectHandler> cacheCallBack)
		{
			Kanga.Search(options, criteriaSet.Prepend(levelSearch).ToArray(), failCallback, callback, cacheCallBack);
		}
	}
}
