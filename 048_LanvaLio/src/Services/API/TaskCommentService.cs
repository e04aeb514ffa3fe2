/*
 * Creates, searches, loads, updates and deletes the task comments of a database, each through the
 * IConnection stored by the constructor. Every call has a blocking form and a Task-returning form
 * with identical arguments. The collection path /database/code({database})/taskcomment takes POST
 * for creation, and GET with a format query for counting or listing. The per-comment path adds
 * code({taskcomment}), filled from the MCode argument. Only the connection is kept between calls.
 */
using System.Threading.Tasks;
using LanvaLio.Connection;
using LanvaLio.Messages;
using System.Collections.Generic;

namespace LanvaLio.Services.API
{
	internal sealed class TaskCommentService : ITaskCommentService, IService
	{
		public TaskCommentService(IConnection pConnection)
		{
			Connection = pConnection;
		}
		public IConnection Connection { get; }

		/// <summary>
		/// Posts the comment data to the collection path with empty placeholder arrays and returns
		/// the reply read as an MCode.
		/// </summary>
		public MCode Create(MTaskCommentData pComment)
		{
			return Connection.SendPost<MCode>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				pComment // body
			);
		}

		public Task<MCode> CreateAsync(MTaskCommentData pComment)
		{
			return Connection.SendPostAsync<MCode>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				pComment // body
			);
		}

		/// <summary>
		/// Format "count" returns one MInteger; Search sends the same criteria with format "info"
		/// to get the matching MTaskCommentInfo records instead.
		/// </summary>
		public MInteger Count(MTaskCommentSearchCriteria pCriteria)
		{
			return Connection.SendGet<MInteger>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("count"), pCriteria}
			);
		}

		public Task<MInteger> CountAsync(MTaskCommentSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<MInteger>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("count"), pCriteria }
			);
		}
		public IList<MTaskCommentInfo> Search(MTaskCommentSearchCriteria pCriteria)
		{
			return Connection.SendGet<IList<MTaskCommentInfo>>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("info"), pCriteria}
			);
		}

		public Task<IList<MTaskCommentInfo>> SearchAsync(MTaskCommentSearchCriteria pCriteria)
		{
			return Connection.SendGetAsync<IList<MTaskCommentInfo>>(@"/database/code({database})/taskcomment",
				new string[] {  },
				new IMessage[] {  },
				new string[] { "format", "criteria" },
				new IMessage[] { new MCode("info"), pCriteria }
			);
		}

		/// <summary>
		/// The single name "taskcomment" pairs by index with pTaskcomment to fill {taskcomment}, so
		/// both arrays must keep the same length and order.
		/// </summary>
		public MTaskCommentInfo Load(MCode pTaskcomment)
		{
			return Connection.SendGet<MTaskCommentInfo>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment },
				new string[] {  },
				new IMessage[] {  }
			);
		}

		public Task<MTaskCommentInfo> LoadAsync(MCode pTaskcomment)
		{
			return Connection.SendGetAsync<MTaskCommentInfo>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment },
				new string[] {  },
				new IMessage[] {  }
			);
		}
		/// <summary>
		/// Update reuses the per-comment path with POST and pData as the body, whereas
		/// StorageEnginesService sends configuration updates with PUT. The reply is typed object
		/// and dropped.
		/// </summary>
		public void Update(MCode pTaskcomment, MTaskCommentData pData)
		{
			Connection.SendPost<object>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment },
				pData // body
			);
		}

		public Task UpdateAsync(MCode pTaskcomment, MTaskCommentData pData)
		{
			return Connection.SendPostAsync<object>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment },
				pData // body
			);
		}

		/// <summary>
		/// Delete sends no body and no query, only the path arrays that name the comment.
		/// </summary>
		public void Delete(MCode pTaskcomment)
		{
			Connection.SendDelete<object>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment }
			);
		}

		public Task DeleteAsync(MCode pTaskcomment)
		{
			return Connection.SendDeleteAsync<object>(@"/database/code({database})/taskcomment/code({taskcomment})",
				new string[] { "taskcomment" },
				new IMessage[] { pTaskcomment }
			);
		}
	}
}
