/*
 * Fetches level data through LevelRequest.GetLevels and reports the outcome to the IDelegate given
 * at construction. Cached and fresh responses both reach GetLevelsSuccess, and errors reach
 * GetLevelsFail.
 */
using UnityEngine;
using System.Collections;
using KangaRequests;
using KangaObjects;
using HoopSmashServerObject;
using HoopSmashRequest;
using Core.Utils;

public class LevelServer : BaseServer
{
	IDelegate m_delegate;
	
	public interface IDelegate
	{	
		void GetLevelsSuccess( Kanga.ResponseObjectHandler objHandler );
		void GetLevelsFail( Hashtable error );
	}

	/// <summary>
	/// The "as" cast passes null to the base constructor when the delegate is not a
	/// RequestBaseBehaviour, while m_delegate still keeps the delegate itself.
	/// </summary>
	public LevelServer( IDelegate myDelegate ) : base( myDelegate as RequestBaseBehaviour )
	{
		m_delegate = myDelegate;
	}

	public void GetLevels()
	{
		BaseOptions options = new BaseOptions();
		options.cacheTimeOut = 5000;
		options.requestGroupId = GetRequestGroup();
		
		Kanga.CacheSearchCriteria levelInstanceSearch = new Kanga.CacheSearchCriteria();
		levelInstanceSearch.type = typeof( HoopSmashServerObject.Level );
		
		// Alongside the Level search, these criteria also look for cached LevelOrder and
		// LevelChunk objects.
		Kanga.CacheSearchCriteria[] criteriaSet = {	new Kanga.CacheSearchCriteria(),
													new Kanga.CacheSearchCriteria() };
		criteriaSet[0].type = typeof( KangaObjects.LevelOrder );
		criteriaSet[1].type = typeof( HoopSmashServerObject.LevelChunk );

		LevelRequest.GetLevels( options, 	levelInstanceSearch, 
											criteriaSet, 
											GetLevelsFailedCallback, 
											GetLevelsSuccessCallback, 
											CacheCallBack );
	}

	public void GetLevelsSuccessCallback( Kanga.ResponseObjectHandler objHandler )
	{	
		m_delegate.GetLevelsSuccess( objHandler );
	}

	public void GetLevelsFailedCallback( Hashtable error )
	{
		m_delegate.GetLevelsFail( error );
	}
	
	/// <summary>
	/// This forwards exactly as GetLevelsSuccessCallback does, so the delegate cannot tell cached
	/// data from a server response.
	/// </summary>
	public void CacheCallBack( Kanga.ResponseObjectHandler objHandler )
	{
		m_delegate.GetLevelsSuccess( objHandler );
	}
}
