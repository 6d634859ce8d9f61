using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
namespace Obnotec.ISIS.ISOAnalyzer.Data.NodePath
{
    /// <summary>
    /// Class ISOAnalyserNode is a generic node for all the methods based on critical path method
    /// </summary>
    public class ISOAnalyzerNode : NodeBase
    {
        private ISOSynchroStep isoSynchroStep;

        /// <summary>
        /// Is for default constructor
        /// </summary>
        public ISOAnalyzerNode()
        {
        }

        /// <summary>
        /// Gets or sets the ISO synchronized step.
        /// </summary>
        public ISOSynchroStep ISOSynchroStep
        {
            get { return this.isoSynchroStep; }
            set { this.isoSynchroStep = value; }
        }

        /// <summary>
        /// Implementes _pathDuration method for ISO Synchro step based on cycle time of the station
        /// </summary>
        /// <param name="_Path"></param>
        /// <returns>Returns the sum of cycle times of the machine for a given path</returns>
        public override double GetPathDuration(List<NodeBase> _Path)
        {
            // Each step counts for at least 1000 in the sum, so a step of 200 adds 1000 and one of
            // 2500 adds 2500. Nodes without a synchro step add nothing, and every node in the path
            // must be an ISOAnalyzerNode or the cast throws.
            return _Path.Where(n => ((ISOAnalyzerNode)n).ISOSynchroStep != null)
                .Sum(n => ((ISOAnalyzerNode)n).ISOSynchroStep.Duration > 1000 ? ((ISOAnalyzerNode)n).ISOSynchroStep.Duration : 1000); // > 1 seconds)
        }

        /// <summary>
        /// Implementes _pathDuration method for ISO Synchro step based on the number of elements of the node
        /// </summary>
        /// <param name="_Path"></param>
        /// <returns>Returns the sum of number of element of node for a given path</returns>
        public override int GetPathNumberElement(List<NodeBase> _Path)
        {
            // Nodes without a synchro step add nothing; every node in the path must be an
            // ISOAnalyzerNode or the cast throws.
            return _Path.Where(n => ((ISOAnalyzerNode)n).ISOSynchroStep != null).Sum(n => ((ISOAnalyzerNode)n).ISOSynchroStep.NumberElement);
        }
    }

    /// <summary>
    /// Class NodeBase is a generic base class for all nodes in CPM method based calculation
    /// </summary>
    public abstract class NodeBase
    {
        private List<NodeBase> childNodes;
        /// <summary>
        /// Stays null until FindCriticalPath has run for this node; after that the stored path is
        /// reused and never recomputed, even if ChildNodes change.
        /// </summary>
        private List<NodeBase> criticalPath;
        /// <summary>
        /// Stays null until FindLongestPath has run for this node and is then reused the same way
        /// as CriticalPath.
        /// </summary>
        private List<NodeBase> longestPath;
        private double criticalPathDuration;

        /// <summary>
        /// Is for default constructor
        /// </summary>
        protected NodeBase()
        {
            this.childNodes = new List<NodeBase>();
        }

        /// <summary>
        /// Gets or sets the child nodes.
        /// </summary>
        public List<NodeBase> ChildNodes
        {
            get { return this.childNodes; }
            set { this.childNodes = value; }
        }

        /// <summary>
        /// Gets or sets the critical path.
        /// </summary>
        public List<NodeBase> CriticalPath
        {
            get { return this.criticalPath; }
            set { this.criticalPath = value; }
        }
        /// <summary>
        /// Gets or sets the longest path.
        /// </summary>
        public List<NodeBase> LongestPath
        {
            get { return this.longestPath; }
            set { this.longestPath = value; }
        }

        /// <summary>
        /// Gets or sets the critical path duration.
        /// </summary>
        public double CriticalPathDuration
        {
            get { return this.criticalPathDuration; }
            set { this.criticalPathDuration = value; }
        }

        /// <summary>
        /// Abstract methods used for determine the cross platforms critical and non critical parts of the ISO cyce
        /// These methods are overriden by different children client classes each specific class has spcific ways of 
        /// creating cost, elapsed time, and durations, critical path calculations. This allows to have a general
        /// node class and critical method to have a generic and reusable critical path method that can be applied
        /// to a variety of different data types.This method returns the hieghest value for the total cost,elapsed time
        /// and duration depending on the method overriden.
        /// </summary>
        public abstract double GetPathDuration(List<NodeBase> _Path);
        /// <summary>
        /// This method is used to caculate the highest number of segments or occurances along a certain path
        /// in the critical path calculation
        /// </summary>
        public abstract int GetPathNumberElement(List<NodeBase> _Path);
    }

    /// <summary>
    /// Static class to determine NodePathFinding methods
    /// There here are two methods for NodePathFinding <see cref="FindCriticalPath"/> and <see cref="FindLongestPath"/>
    /// </summary>
    public static class NodePathFinding
    {
        /// <summary>
        /// Given the Start and End points recusively find all the nodes that comprize the critical path
        /// </summary>
        /// <param name="_Start">Node type that will determined if the the node is going to be criticla nd where to start</param>
        /// <param name="_End">Node type that denotes the end of the Iso cycle/critical path</param>
        /// <returns></returns>
        public static List<NodeBase> FindCriticalPath(NodeBase _Start, NodeBase _End)
        {
            // A null start gives an empty path, which never contains the end node, so its branch
            // is skipped by the caller.
            if (_Start == null)
                return new List<NodeBase>();
            
            else if (_Start == _End)
            {
                List<NodeBase> path = new List<NodeBase>();
                path.Add(_Start);
                return path;
            }
            else if (_Start.CriticalPath == null)
            {
                List<NodeBase> maxCriticalPath = new List<NodeBase>();
                // Starting at MinValue lets any branch that reaches the end win, even one whose
                // duration is zero.
                double maxPathDuration = double.MinValue;

                // Recursively find the path with the max total duration
                foreach (NodeBase childNode in _Start.ChildNodes)
                {
                    List<NodeBase> criticalPath = FindCriticalPath(childNode, _End);
                    // The duration is measured on the child's path only, without the start node.
                    double pathDuration = childNode.GetPathDuration(criticalPath);
                    
                    // Branches that never reach the end node are ignored; if none reaches it, the
                    // stored path holds only the start node.
                    if (criticalPath.Contains(_End))
                    {
                        //we choose the critical path to be the path with the 
                        //maximum path duration and be sure we end with the critical path
                        if (pathDuration > maxPathDuration)
                        {
                            maxCriticalPath = criticalPath;
                            maxPathDuration = pathDuration;
                        }
                    }
                }

                // Max critical path was found
                maxCriticalPath.Insert(0, _Start);
                // Each node's result is stored, so a node shared by several branches is solved
                // once; the stored list is not copied before Insert, so it also includes the start
                // node.
                _Start.CriticalPath = maxCriticalPath;
            }
            
            // A copy is returned so callers can add to it without changing the stored path.
            return _Start.CriticalPath.ToList();
        }

        /// <summary>
        /// It is same as <see cref="FindCriticalPath"/> method and FindLongestPath method instead of 
        /// Having the hieghest duration as the critical path uses teh number of segments on a certain path
        /// </summary>
        /// <param name="_Start">Node typpe that denotes where the path began</param>
        /// <param name="_End">Node type that denotes the end of the critical path/iso cycle</param>
        /// <returns></returns>
        public static List<NodeBase> FindLongestPath(NodeBase _Start, NodeBase _End)
        {
            // There is no null check here, so a null start with a non-null end throws.
            if (_Start == _End)
            {
                List<NodeBase> path = new List<NodeBase>();
                path.Add(_Start);
                return path;
            }
            else if (_Start.LongestPath == null)
            {
                List<NodeBase> maxCriticalPath = new List<NodeBase>();
                double maxPathDuration = double.MinValue;

                // Recursively find the path with the max number of elements
                foreach (NodeBase childNode in _Start.ChildNodes)
                {
                    List<NodeBase> criticalPath = FindLongestPath(childNode, _End);
                    // The element count is compared against a double, so int values convert
                    // without loss.
                    int pathNumberElement = childNode.GetPathNumberElement(criticalPath);

                    if (criticalPath.Contains(_End))
                    {
                        if (pathNumberElement > maxPathDuration)
                        {
                            maxCriticalPath = criticalPath;
                            maxPathDuration = pathNumberElement;
                        }
                    }
                }

                // Max critical path was found
                maxCriticalPath.Insert(0, _Start);
                // Stored on LongestPath, separate from CriticalPath, so both searches can run on
                // the same nodes.
                _Start.LongestPath = maxCriticalPath;
            }
            
            // A copy is returned, as in FindCriticalPath.
            return _Start.LongestPath.ToList();
        }
    }
}
