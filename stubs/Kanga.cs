// Stand-in for the Kanga client library and the game's level server: an in-memory list of objects
// that the host fills, and a switch that makes it unreachable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using KangaRequests;
using UnityEngine;

public static class Kanga
{
	public static List<object> ServerObjects;
	public static bool ServerReachable;
	static readonly Dictionary<string, (float time, ResponseObjectHandler answer)> s_cache = new();

	public class CacheSearchCriteria { public Type type; }
	public record ResponseObjectHandler(List<object> Objects) { public List<T> GetObjects<T>() => Objects.OfType<T>().ToList(); }

	public static void ResetServer(params object[] objects)
	{
		(ServerObjects, ServerReachable) = (objects.ToList(), true);
		s_cache.Clear();
	}

	public static void Search(BaseOptions options, CacheSearchCriteria[] criteria, Action<Hashtable> fail, Action<ResponseObjectHandler> success, Action<ResponseObjectHandler> cached)
	{
		string key = string.Join(",", criteria.Select(c => c.type));
		if (s_cache.TryGetValue(key, out var hit) && (Time.time - hit.time) * 1000f < options.cacheTimeOut)
		{
			cached(hit.answer);
		}
		else if (!ServerReachable)
		{
			fail(new Hashtable { ["error"] = "server unreachable" });
		}
		else
		{
			var answer = new ResponseObjectHandler(ServerObjects.Where(o => criteria.Any(c => c.type.IsInstanceOfType(o))).ToList());
			s_cache[key] = (Time.time, answer);
			success(answer);
		}
	}
}

namespace KangaRequests
{
	public class BaseOptions { public int cacheTimeOut, requestGroupId; }

	public class BaseServer
	{
		readonly RequestBaseBehaviour m_owner;
		public BaseServer(RequestBaseBehaviour owner) => m_owner = owner;
		public int GetRequestGroup() => m_owner?.GetHashCode() ?? 0;
	}
}

namespace KangaObjects
{
	public class LevelOrder { }
}
