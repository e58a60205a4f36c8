/*
 * Computes coverage figures from an NUnit result document that is passed in and from
 * TestCases.xml, which is read at construction. GetBDDTestCases groups the result's
 * OBROVIKTestCaseId property nodes by value and scores each group by how many nodes it has.
 * GetUserStories builds one record per TestCase element, then adds each BDD case whose id prefix
 * before the first underscore equals a story name. It finally averages the summed coverage over
 * the story's expected count. Each call queries the documents again, and GetUserStories runs
 * GetBDDTestCases itself.
 */
using OBROVIK.UnitTests.Core.Coverage.Abstract;
using OBROVIK.UnitTests.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System;
using System.IO;

namespace OBROVIK.UnitTests.Core.Coverage
{
    public class CoverageCalc : ICoverageCalc
    {
        private XmlDocument _XQATestCaseDoc;
        private XmlDocument _XTestResultDoc;
        /// <summary>
        /// The path is relative, so it resolves against the process working directory.
        /// </summary>
        private readonly string _XQATestCaseFilePath = "Template/TestCases.xml";
        /// <summary>
        /// Node count at which a BDD case reaches 100 percent coverage.
        /// </summary>
        private readonly int _numOfTestsInMockApi = 3;

        public CoverageCalc(XmlDocument result)
        {

            this._XTestResultDoc = result;

            // This only warns; the read below then throws, and the catch logs and rethrows, so
            // construction fails.
            if (!File.Exists(_XQATestCaseFilePath))
            {
                Console.WriteLine("Input file does not exist or is invalid");
                Console.WriteLine("Input file: " + _XQATestCaseFilePath);
            }

            this._XQATestCaseDoc = new System.Xml.XmlDocument();
            try
            {
                _XQATestCaseDoc.LoadXml(File.ReadAllText(_XQATestCaseFilePath));
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot load TestResult file: " + _XQATestCaseFilePath);
                Console.WriteLine("Exception stacks: " + e.StackTrace);
                throw e;
            }
        }

        public IEnumerable<BDDTestCase> GetBDDTestCases()
        {
            // The // XPath searches the whole result document, so an id repeated across tests
            // forms one group whose size becomes its count.
            return _XTestResultDoc.SelectNodes("//property[@name='OBROVIKTestCaseId']").Cast<XmlNode>()
                                  .GroupBy(node => node.Attributes["value"].InnerText)
                                  .Select(CreateBDDTestCase)
                                  .ToList();
        }

        /// <summary>   
        /// Gets user story objects.     
        /// </summary>    
        /// <returns>The user story objects.</returns>    
        public IEnumerable<UserStory> GetUserStories()
        {
            List<UserStory> userStorys = _XQATestCaseDoc.GetElementsByTagName("TestCase").Cast<XmlNode>()
                                                      .Select(node =>
                                                              new UserStory
                                                              {
                                                                  QATestCaseCount = Convert.ToInt32(node.Attributes["testcasecount"].InnerText),
                                                                  Name = node.Attributes["userstory"].InnerText
                                                              })
                                                      .ToList();
            foreach(var thisCase in GetBDDTestCases())
            {
              var thisUserStoryName = "";
              // Ids with no underscore, and prefixes that match no story, add nothing.
              if(thisCase.Id.IndexOf('_') != -1)
              {
                 thisUserStoryName = thisCase.Id.Substring(0, thisCase.Id.IndexOf('_'));
                 if(userStorys.Any(x=>x.Name == thisUserStoryName))
                 {
                   // If story names are duplicated, only the first listed story receives the case.
                   var userStory = userStorys.First(x=>x.Name == thisUserStoryName);
                   userStory.ActualTestCaseCount += thisCase.Count;
                   // Coverage builds up here as a sum of case percentages and is averaged
                   // afterwards.
                   userStory.Coverage = thisCase.Coverage + userStory.Coverage;
                 }
              }
            }

             // Example: a story with testcasecount 4 and two matched cases at 100 each sums to
             // 200, and 200 / 4 = 50. The cap at 100 applies when, say, three cases at 100 meet a
             // testcasecount of 2.
             userStorys.ForEach(x => x.Coverage = Math.Min(Math.Round(x.Coverage / x.QATestCaseCount, 2), 100));
             return userStorys;
        }

        /// <summary>
        /// Create an BDDTestCase object from a grouping where key is the test case id and value are collection of XmlNodes.           
        /// </summary>        
        /// <param name="group">The grouping.</param>        
        /// <returns>BDDTestCase</returns>
        private BDDTestCase CreateBDDTestCase(IGrouping<string, XmlNode> group)
        {
           
            // Id equals the group key. Example: two nodes give 2 / 3 * 100 = 66.666..., which
            // rounds to 66.67; three or more nodes give 100.
            return new BDDTestCase
            {
                Id = group.First().Attributes["value"].InnerText,
                Count = group.Count(),
                Coverage = group.Count() >= _numOfTestsInMockApi ? 100.00 : Math.Round(((double)group.Count() / _numOfTestsInMockApi * 100), 2)
            };
        }

    }

}
