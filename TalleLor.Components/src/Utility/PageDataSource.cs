using System;
using System.Data;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 每页数据源类
	/// </summary>
	public class PageDataSource
	{
		/// <summary>
		///  每页的大小 
		/// </summary>
		public int PageSize;
		/// <summary>
		///  数据源记录数 
		/// </summary>
		public int RecordCount;
		/// <summary>
		///  页数 
		/// </summary>
		public int PageCount;
		/// <summary>
		///  当前页数 
		/// </summary>
		public int CurrentPage;
		/// <summary>
		///  开始项数 
		/// </summary>
		public int StartItem;
		/// <summary>
		///  结束项数 
		/// </summary>
		public int EndItem;
    	/// <summary>
		///  源 
		/// </summary>
		public DataTable DataSource;
		/// <summary>
		/// 是否为空数据
		/// </summary>
		public bool NoDate=false;
		/// <summary>
		/// 最近一次分页所用的原表及其分页结果
		/// </summary>
		private DataTable pagedFrom;
		private DataTable pagedTo;

		/// <summary>
		/// 初始化PageDataSource类的新实例
		/// </summary>
		public PageDataSource()
		{ }

		/// <summary>
		/// 根据含有总页数，每页的大小，当前页数，总记录数 的数据集初始化PageDataSource
		/// </summary>
		/// <param name="ds"></param>
		public PageDataSource(DataSet ds)
		{
			// Only a set of exactly three tables is read. Table 1 holds the rows, and the first
			// row of table 2 holds the paging values. Any other shape leaves every field at its
			// default.
			if(ds.Tables.Count == 3)
			{
				DataSource = ds.Tables[1];
				PageCount = Convert.ToInt32(ds.Tables[2].Rows[0]["PageCount"]);
				RecordCount = Convert.ToInt32(ds.Tables[2].Rows[0]["RecordCount"]);
				CurrentPage=Convert.ToInt32(ds.Tables[2].Rows[0]["CurrentPage"]);
				PageSize = Convert.ToInt32(ds.Tables[2].Rows[0]["PageSize"]);
				if(DataSource.Rows.Count == 0)
					NoDate=true;
			}
		}
		/// <summary>
		/// 根据数据表、每页的大小、当前页数初始化PageDataSource
		/// </summary>
		/// <param name="_dataTable">数据表</param>
		/// <param name="_pageSize">每页的大小</param>
		/// <param name="_currentPage">当前页数</param>
		public PageDataSource(DataTable _dataTable,int _pageSize,int _currentPage)
		{
			InitData(_dataTable,_pageSize,_currentPage);
		}
		/// <summary>
		/// 初始化数据
		/// </summary>
		/// <param name="_dataTable">数据表</param>
		/// <param name="_pageSize">每页的大小</param>
		/// <param name="_currentPage">当前页数</param>
		private void InitData(DataTable _dataTable,int _pageSize,int _currentPage)
		{
            DataSource = _dataTable;
			PageSize = _pageSize;
			if(DataSource == null)
			{
				RecordCount = 0;
				NoDate = true;
			}
			else
			{
				RecordCount = _dataTable.Rows.Count;
				InitPageCount(DataSource.Rows.Count,PageSize);
				// Out-of-range requests are clamped: too high goes to the last page, and below 1
				// goes to page 1, or to 0 when there are no pages.
				if(_currentPage> PageCount)
				{
					CurrentPage= PageCount;
				}
				else
				{
					if(_currentPage < 1)
					{
						if(PageCount == 0)
						{
							CurrentPage = 0;
						}
						else
						{
							CurrentPage = 1;
						}
					}
					else
					{
						CurrentPage = _currentPage;
					}
				}
				InitPageOther();
			}
		}
		/// <summary>
		/// 初始化总页数
		/// </summary>
		/// <param name="count"></param>
		/// <param name="pSize"></param>
		private void InitPageCount(int count,int pSize)
		{
			// This is a ceiling division: 25 rows at 10 per page gives 24/10+1 = 3. A zero page
			// size throws. Because integer division truncates toward zero, 0 rows gives PageCount
			// 1 for page sizes above 1, but 0 for page size 1.
			PageCount = (count - 1) / pSize + 1;
		}
		/// <summary>
		/// 初始化页其他属性
		/// </summary>
		private void InitPageOther()
		{
			// This is a zero-based offset. Page 3 at size 10 starts at 20, and page 0 would give a
			// negative start, so it is clamped to 0.
			StartItem = PageSize*(CurrentPage-1);
			if(StartItem < 0)
			{
				StartItem = 0;
			}
			if(PageCount == 0 && RecordCount!=0)
			{
				PageCount = 1;
				CurrentPage = 1;
			}
			// EndItem is exclusive and capped at the row count. For 25 rows, page 3 covers rows 20
			// to 24.
			EndItem = StartItem + PageSize;
			if(EndItem > RecordCount)
			{
				EndItem = RecordCount ;
			}
		}

		/// <summary>
		/// 返回根据页面信息改变的DataTable
		/// </summary>
		/// <returns></returns>
		public DataTable InitData()
		{
			DataTable dt=new DataTable();
			if(DataSource==null)
				return new DataTable();
			DataTable source = DataSource;
			if(DataSource == pagedTo && pagedFrom != null)
				source = pagedFrom;
			for(int i=0;i<source.Columns.Count;i++)
			{
				// Only the caption and data type are copied. Keys, constraints and expressions are
				// not carried over.
				dt.Columns.Add(new DataColumn(source.Columns[i].Caption,source.Columns[i].DataType));
			}
			for(int i=StartItem;i<EndItem&&i<source.Rows.Count;i++)
			{
				DataRow dr=dt.NewRow();
				for(int j=0;j<source.Columns.Count;j++)
				{
					dr[j]=source.Rows[i].ItemArray[j];
				}
				dt.Rows.Add(dr);
			}
			// DataSource is replaced by the page slice. A second call slices the original table
			// again, so it returns the same rows.
			pagedFrom=source;
			pagedTo=dt;
			DataSource=dt;
			return dt;
		}
	}
}
