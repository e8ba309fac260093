using System;
using System.Collections.Generic;
using System.Linq;

using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

public class DataOperation
{
    /// <summary>
    /// Kind of data operation
    /// </summary>
    public DataOperationKind Kind { get; private set; }
    public object Element { get; private set; }
    public Type ElementType { get; set; }

    public DataOperation(object element, DataOperationKind kind)
    {
        Element = element;
        // Element must not be null, or GetType throws; the type is fixed at creation unless set
        // later.
        ElementType = Element.GetType();
        Kind = kind;
    }

    /// <summary>
    /// Lower values come first when sorting: Metadata 0, CourseAncestry 1, Course 2, any other type
    /// 10.
    /// </summary>
    public int SortOrder
    {
        get
        {
            if (ElementType == typeof(Course))
            {
                return 2;
            }

            if (ElementType == typeof(CourseAncestry))
            {
                return 1;
            }

            if (ElementType == typeof(Metadata))
            {
                return 0;
            }

            return 10;
        }
    }

    /// <summary>
    /// Prune the operation list, keeping a single operation per element type
    /// </summary>
    public static List<DataOperation> Prune(List<DataOperation> sourceList)
    {
        // DistinctBy keeps the first operation of each type in list order, so later ones of any
        // kind are dropped.
        return sourceList.DistinctBy(item => item.ElementType).ToList();
    }

    /// <summary>
    /// Keeps all non-remove operations and adds a single remove operation per element type
    /// </summary>
    public static List<DataOperation> PruneRemoveOperations(List<DataOperation> sourceList)
    {
        // Get all the remove operations
        var removeOperations = sourceList.Where(item => item.Kind == DataOperationKind.Remove).ToList();
        if (removeOperations.Count == 0)
        {
            // Returns the same list instance, not a copy, when there is nothing to prune.
            return sourceList;
        }

        // Find all distinct removes
        var distinctRemovedOperations = removeOperations.DistinctBy(item => item.ElementType).ToList();

        // Find all non-remove operations
        var operations = sourceList.Where(item => item.Kind != DataOperationKind.Remove).ToList();

        // Add in the distinct remove operations
        operations.AddRange(distinctRemovedOperations);
        // Remove operations end up after all others, whatever their original position.
        return operations;
    }
}
