/*
 * Builds the text of an mpf/tmp tool support file from a ToolArticleCatalog and saves it to disk.
 * WriteToolSupport passes every tool article in the catalog to WriteToolSupportFile and writes the
 * string it returns. The text starts with a header built from the subclass's GetMachineType result
 * and the catalog's machine settings. After the header comes one AB_ARTICLE_TOOL line for each
 * tool, found by walking articles, then physical tools, then positions, then tools.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer
{
	public abstract class DNCWriterBase
	{
		#region Methods

		/// <summary>
		/// Gets the used machine type by the reader.
		/// </summary>
		protected abstract EnumMachineType GetMachineType();

		/// <summary>
		/// Write all given tools, which are contained in <see cref="ToolArticleCatalog"/> into the mpf/tmp file.
		/// </summary>
		/// <param name="_ArticleCatalog">The <see cref="ToolArticleCatalog"/> that contains the tools.</param>
		/// <param name="_CatalogName">The name of the file that should be written.</param>
		public virtual void WriteToolSupport(ToolArticleCatalog _ArticleCatalog, string _CatalogName)
		{
			// The content is built in memory first, then written in one call that creates or
			// overwrites _CatalogName using code page 1252.
			File.WriteAllText(_CatalogName, WriteToolSupportFile(_ArticleCatalog, _ArticleCatalog.ToolArticles), Encoding.GetEncoding(1252));
		}

		/// <summary>
		/// Gets the content of a tool support file.
		/// </summary>
		/// <param name="_ArticleCatalog">The <see cref="ToolArticleCatalog"/> that contains the tools.</param>
		/// <param name="_ToolArticles">The <see cref="GenericToolArticle"/>s which should be used to get the content.</param>
		/// <returns>The mpf/tmp file content.</returns>
		public virtual string WriteToolSupportFile(ToolArticleCatalog _ArticleCatalog, IEnumerable<GenericToolArticle> _ToolArticles)
		{
			StringBuilder pBuilder = new StringBuilder();
			// The blank lines use Environment.NewLine, while each key line ends in a literal \r\n
			// on any platform.
			pBuilder.Append(Environment.NewLine);
			pBuilder.Append(Environment.NewLine);
			// VERSION takes the derived writer's GetMachineType value, while MACHINETYPE comes
			// from the catalog settings, so the two can differ.
			pBuilder.Append(string.Format("VERSION = {0}\r\n", GetMachineType()));
			pBuilder.Append(string.Format("MACHINETYPE = {0}\r\n", _ArticleCatalog.MachineSettings.MachineType));
			pBuilder.Append(string.Format("TOOLMAGAZINESIZE = {0}\r\n", _ArticleCatalog.MachineSettings.ToolMagazineSize));
			pBuilder.Append(string.Format("TOOLMAGAZINE = {0}\r\n", _ArticleCatalog.MachineSettings.ToolMagazine));
			pBuilder.Append(string.Format("TOOLMAGAZINESPACE = {0}\r\n", _ArticleCatalog.MachineSettings.ToolMagazineSpace));
			pBuilder.Append(Environment.NewLine);

			// Each tool in each position of each physical tool yields one line: 2 physical tools
			// with 3 positions of 1 tool each give 6 lines.
			foreach (var toolArticle in _ToolArticles)
			{
				foreach (var physicalTool in toolArticle.PhysicalTools)
				{
					foreach (var position in physicalTool.Positions)
					{
						foreach (var tool in position.Tools)
						{
							// Strips every TOOL, MILL and ARBR anywhere in the name, so
							// "TOOLMILL12" becomes "12".
							string shortName = toolArticle.Name.Replace("TOOL", "").Replace("MILL", "").Replace("ARBR", "");

							string toolArticleMpf = "";
							// Only these two enum names emit a line; for any other machine type
							// the string stays empty, and the file holds just header and blank
							// lines.
							if (_ArticleCatalog.MachineSettings.MachineType.ToString() == "TYPE_STAR_SR_K20_22")
							{
								// Invariant culture writes decimal points as '.'. {0} appears
								// twice, so Id 5, position 1, tool 2 gives "N AB_ARTICLE_TOOL[5,
								// 1, 2]=(_id= \"5\" …".
								toolArticleMpf = string.Format(CultureInfo.InvariantCulture, "N AB_ARTICLE_TOOL[{0}, {1}, {2}]=(_id= \"{0}\" " +
														"_articleType=\"TOOL\" _xRV={3} _zRV={4} _radiusRV={5} _rotationAngleRV2=0.0 _toolType={7} _shortName=\"{6}\" _longName=\"\" _class=\"\" _trackingType=\"pieces\" _remainingLiveTime=18620.0 _time1=30.0 _time2=70.0 _time3=100.0 _wearParameter1=0.0 _wearParameter2=0.0 _wearParameter3=0.0 _wearParameter4=0.0 _teNumber=0 _purchaser=\"\" _locationStock=\" \" _reservingNumber=\"\" _price=0.0 _unit=\"EUR\" _billNumber=\"\" _supplyDate_day=\"01.01.2018\" _supplyDate_time=\"00:00:00\" _lastUseDate_day=\"20.09.2018\" _lastUseDate_time=\"15:11:24\" _toolPosition={8})\r\n",
														toolArticle.Id, //0
														position.Index, //1
														tool.Index, //2
														tool.ReferenceValue.X, //3
														tool.ReferenceValue.Z, //4
														tool.ReferenceValue.Radius, //5
														shortName, //6
														tool.ToolType, //7
														physicalTool.Magazine); //8
							}
							else if (_ArticleCatalog.MachineSettings.MachineType.ToString() == "TYPE_DECO_DT_K20_22")
							{
								// Same template and arguments as the branch above.
								toolArticleMpf = string.Format(CultureInfo.InvariantCulture, "N AB_ARTICLE_TOOL[{0}, {1}, {2}]=(_id= \"{0}\" " +
														"_articleType=\"TOOL\" _xRV={3} _zRV={4} _radiusRV={5} _rotationAngleRV2=0.0 _toolType={7} _shortName=\"{6}\" _longName=\"\" _class=\"\" _trackingType=\"pieces\" _remainingLiveTime=18620.0 _time1=30.0 _time2=70.0 _time3=100.0 _wearParameter1=0.0 _wearParameter2=0.0 _wearParameter3=0.0 _wearParameter4=0.0 _teNumber=0 _purchaser=\"\" _locationStock=\" \" _reservingNumber=\"\" _price=0.0 _unit=\"EUR\" _billNumber=\"\" _supplyDate_day=\"01.01.2018\" _supplyDate_time=\"00:00:00\" _lastUseDate_day=\"20.09.2018\" _lastUseDate_time=\"15:11:24\" _toolPosition={8})\r\n",
														toolArticle.Id, //0
														position.Index, //1
														tool.Index, //2
														tool.ReferenceValue.X, //3
														tool.ReferenceValue.Z, //4
														tool.ReferenceValue.Radius, //5
														shortName, //6
														tool.ToolType, //7
														physicalTool.Magazine); //8
							}
							pBuilder.Append(toolArticleMpf);
						}
					}
				}
			}

			// The closing blank line follows the tool lines, or the header when no line was
			// written.
			pBuilder.Append(Environment.NewLine);
			return pBuilder.ToString();
		}

		#endregion //Methods
	}
}
