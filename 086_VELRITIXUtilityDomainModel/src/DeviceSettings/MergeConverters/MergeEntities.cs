/*
 * Merges pairs of constraint values that arrive as untyped nested object arrays, where element 0
 * may be an operation string such as "or" or "and". Each merge returns null when both inputs are
 * null and returns the non-null input when only one is given. In the array merges, when the
 * operations differ, the side carrying a recognized logical operation is kept whole. With matching
 * operations, condition and requiredWhen merges pair sub-conditions by their element at index 1
 * and recurse, while combinations take the deduplicated union of their pairs. Integer and double
 * values are merged through a caller-supplied function.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MergeConverters
{
    public static class MergeEntities
    {
        /// <summary>
        /// Compared with == against element 0, which is string value equality, so the operation
        /// text must match exactly; "OR", for example, is not recognized.
        /// </summary>
        private static string or = "or";
        private static string and = "and";

        /// <summary>
        /// Merges arrays shaped as [operation, id, area, ...] or [operation, [sub-condition], ...].
        /// Each input must be an object[] or null, since any other value fails the casts below with
        /// InvalidCastException.
        /// </summary>
        public static object? MergeConditionConstraints(object? condition1, object? condition2)
        {
            if (condition1 == null && condition2 == null)
            {
                return null;
            }

            var condition1Array = (object[]?)condition1;
            var condition2Array = (object[]?)condition2;

            if (condition1Array == null || condition2Array == null)
            {
                return condition1 ?? condition2;
            }

            // A non-string element 0 yields null here, and two nulls count as the same operation.
            var operation1 = condition1Array[0] as string;
            var operation2 = condition2Array[0] as string;

            if (operation1 != operation2)
            {
                // Checked first, so when one side carries "or" and the other "and", condition1
                // wins. An "or" array merged with an array whose operation is neither "or" nor
                // "and" is returned unchanged.
                if(operation1 == or || operation1 == and)
                {
                    return condition1;
                }
                else if(operation2 == or || operation2 == and)
                {
                    return condition2;
                }
                else
                { 
                    throw new ArgumentException($"Invalid condition arguments for merge opearions: Operations - {operation1}, {operation2}.");
                }
            }

            var result = new List<object?> { operation1 };

            // Element 1 must exist on both sides; a one-element array throws
            // IndexOutOfRangeException here.
            object? value1 = condition1Array[1];
            object? value2 = condition2Array[1];

            // Both sides must refer to the same id. The remaining elements are unioned without
            // duplicates in first-seen order; for example, [op, 5, 1, 2] and [op, 5, 2, 3] give
            // [op, 5, 1, 2, 3].
            if (value1 is int && value2 is int)
            {
                var val1 = Convert.ToInt32(value1);
                var val2 = Convert.ToInt32(value2);

                if (val1 != val2)
                {
                    throw new ArgumentException($"Invalid condition arguments for merge opearions: Identifiers - {val1}, {val2}.");
                }

                var remain1 = condition1Array.Skip(2);
                var remain2 = condition2Array.Skip(2);

                //areas conditions
                var areasIds = remain1.Concat(remain2).Distinct();
                result.Add(val1);
                result.AddRange(areasIds);
            }
            else if (value1 is object[] && value2 is object[])
            {
                //array of subsettings conditions

                var subSettings1 = condition1Array.Skip(1).Cast<object[]>();
                // Every element after index 0 must itself be an object[]. The lazy Cast throws
                // InvalidCastException only when the join below enumerates it.
                var subSettings2 = condition2Array.Skip(1).Cast<object[]>();

                // An inner join on element 1 of each sub-condition, so only sub-conditions present
                // on both sides survive, each merged recursively. For example, ["or", [op, 5, 1],
                // [op, 6, 2]] with ["or", [op, 5, 3]] gives ["or", [op, 5, 1, 3]].
                var joinedArray = subSettings1.Join(
                    subSettings2,
                    first => first[1],
                    second => second[1],
                    (first, second) => new { First = first, Second = second })
                    .ToList();

                foreach (var item in joinedArray)
                {
                    var mergeres = MergeConditionConstraints(item.First, item.Second);
                    result.Add(mergeres);
                }
            }
            else
            {
                throw new ArgumentException($"Invalid condition arguments for merge opearions: Secind values - {value1}, {value2}.");
            }

            return result.ToArray();
        }

        /// <summary>
        /// Calls mergeFunction only when both values exist. With Math.Max, 3 and 7 give 7, while
        /// null and 4 give 4 without calling the function.
        /// </summary>
        public static int? MergeIntegerValues(int? val1, int? val2, Func<int, int, int> mergeFunction)
        {
            if (val1.HasValue && val2.HasValue)
            {
                return mergeFunction(val1 ?? 0, val2 ?? 0);
            }

            return val1 ?? val2;
        }

        /// <summary>
        /// Applies the same rule to doubles: the function runs only when both values are present,
        /// otherwise the non-null value or null is returned.
        /// </summary>
        public static double? MergeIntegerValues(double? val1, double? val2, Func<double, double, double> mergeFunction)
        {
            if (val1.HasValue && val2.HasValue)
            {
                return mergeFunction(val1 ?? 0, val2 ?? 0);
            }
            return val1 ?? val2;
        }

        //first - condition
        //second - array of required value`s
        //[operation, condition, [ "required1", "required2" ]],if param not empty:requiredWhen:[0:"or",[0:0,1:""],1:["1","-4"]]
        public static object? MergeRequiredWhenConstraints(object? condition1, object? condition2)
        {
            // Index 0 is read both as the operation string and, when it is not a string, as the
            // required-values entry. Index 1 holds the when part or the first sub-condition.
            var conditionIndex = 0;
            var subArrayIndex = 1;
            var operationIndex = 0;

            if (condition1 == null && condition2 == null)
            {
                return null;
            }

            var condition1Array = (object[]?)condition1;
            var condition2Array = (object[]?)condition2;

            // Unlike MergeConditionConstraints, empty arrays also take this shortcut. Because ??
            // skips only null, an empty condition1 is returned as is even when condition2 has
            // content.
            if (condition1Array == null || condition1Array.Length == 0 || condition2Array == null || condition2Array.Length == 0)
            {
                return condition1 ?? condition2;
            }

            var operation1 = condition1Array[operationIndex] as string;
            var operation2 = condition2Array[operationIndex] as string;

            if (operation1 != operation2)
            {
                if (operation1 == or || operation1 == and)
                {
                    return condition1;
                }
                else if (operation2 == or || operation2 == and)
                {
                    return condition2;
                }
                else
                { 
                    throw new ArgumentException($"Invalid condition arguments for requiredWhen merge operations: Operations - {operation1}, {operation2}.");
                }
            }

            //it requires at least one condition
            var result = new List<object?>();

            // Without an operation nothing is combined: each slot takes condition1's entry when it
            // is an array and condition2's otherwise. For example, [["a"], ["b"]] and [["c"],
            // ["d"]] give [["a"], ["b"]].
            if (operation1 == null)
            {
                object? reqValue1 = condition1Array[conditionIndex];
                object? reqValue2 = condition2Array[conditionIndex];

                if (reqValue1 != null && reqValue1 is object[])
                {
                    result.Add(reqValue1);
                }
                else if (reqValue2 != null && reqValue2 is object[])
                {
                    result.Add(reqValue2);
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for requiredWhen merge operations: Required values - {reqValue1}, {reqValue2}.");
                }

                // A missing index 1 is treated like a non-array, so the slot falls back to the
                // other side or throws.
                var when1 = condition1Array.Length > subArrayIndex ? condition1Array[subArrayIndex] : null;
                var when2 = condition2Array.Length > subArrayIndex ? condition2Array[subArrayIndex] : null;

                if (when1 != null && when1 is object[])
                {
                    result.Add(when1);
                }
                else if (when2 != null && when2 is object[])
                {
                    result.Add(when2);
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for requiredWhen merge operations: When conditions - {when1}, {when2}.");
                }
            }
            else
            {
                //operation exists - list of when conditions
                result.Add(operation1);

                // With an operation, each side needs at least one sub-condition after it. A side
                // holding only the operation makes the merge throw below.
                var remain1 = condition1Array.Length > subArrayIndex ? condition1Array.Skip(1).Cast<object[]>() : null;
                var remain2 = condition2Array.Length > subArrayIndex ? condition2Array.Skip(1).Cast<object[]>() : null;

                // Sub-conditions are paired by equal element 1 and merged recursively through this
                // same method; unmatched ones on either side are dropped from the result.
                if (remain1 != null && remain2 != null)
                {
                    //array of when conditions
                    var joinedArray = remain1.Join(
                        remain2,
                        first => first[1],
                        second => second[1],
                        (first, second) => new { First = first, Second = second })
                    .ToList();

                    foreach (var item in joinedArray)
                    {
                        var mergeres = MergeRequiredWhenConstraints(item.First, item.Second);
                        result.Add(mergeres);
                    }
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for requiredWhen merge operations: Multiple conditions - {remain1}, {remain2} are not valid.");
                }
            }

            return result.ToArray();
        }

        //invalidCombination
        //first - 0 - or option, 1+ - condition
        //second - array of condition`s
        //[
        //[ "or", [48, 0], [1, 1], [3, 1] ], - not valid[48,0] + [1,1] + [3,1]
        //[ "or", [1, 0], [34, 1], [48, 1] ], - not valid[1,0] + [34,1] + [48,1]
        //[ "or", [48, 0], [1, 1], [6, 1] ] - not valid [48,0] + [1,1] + [6,1]
        //]
        public static object? MergeCombinations(object? condition1, object? condition2)
        {
            // Only "or" at index 0 counts as an operation here. Any other first element, including
            // "and", leaves the operation null, and the array is treated as a single combination.
            var _conditionIndex = 0;
            string? operation1 = null;
            string? operation2 = null;

            var result = new List<object?>();

            if (condition1 == null && condition2 == null)
            {
                return null;
            }

            var condition1Array = (object[]?)condition1;
            var condition2Array = (object[]?)condition2;

            if (condition1Array == null || condition1Array.Length == 0 || condition2Array == null || condition2Array.Length == 0)
            {
                return condition1 ?? condition2;
            }

            if (condition1Array[_conditionIndex] as string == or)
            {
                operation1 = condition1Array[_conditionIndex] as string;
            }

            if (condition2Array[_conditionIndex] as string == or)
            {
                operation2 = condition2Array[_conditionIndex] as string;
            }

            // If just one side is an "or" list, that side is returned whole and the other side is
            // discarded.
            if (operation1 != operation2)
            {
                if(operation1 != null)
                {
                    return condition1;
                }
                else if (operation2 != null)
                {
                    return condition2;
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for merge opearions: Operations - {operation1}, {operation2}.");
                }
            }

            if (operation1 != null && operation1 == or)
            {
                result.Add(operation1);

                // Each element after "or" must be an object[] pair, otherwise the Cast throws when
                // the arrays are enumerated.
                var remain1 = condition1Array.Length > 1 ? condition1Array.Skip(1).Cast<object[]>() : null;
                var remain2 = condition2Array.Length > 1 ? condition2Array.Skip(1).Cast<object[]>() : null;

                if (remain1 != null && remain2 != null)
                {
                    // Each pair keeps its [settingId, value] order, so the same pair present on
                    // both sides collapses into one entry.
                    var inner1 = remain1.Select(x => x.ToArray());
                    var inner2 = remain2.Select(x => x.ToArray());

                    var res = inner1.Concat(inner2);

                    // A linear search keeps the first-seen order. For example, ["or", [48,0],
                    // [1,1]] and ["or", [1,1], [6,1]] give ["or", [48,0], [1,1], [6,1]].
                    // SequenceEqual compares elements with Equals, so boxed ints match by value.
                    var lst = new List<object[]>();
                    foreach (var item in res)
                    {
                        if (!lst.Any(x => x.SequenceEqual(item)))
                        {
                            lst.Add(item);
                        }
                    }

                    foreach (var item in lst)
                    {
                        result.Add(item);
                    }
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for invalidCombination merge operations: Multiple combinations - {condition1}, {condition2}.");
                }
            }
            else
            {
                //single combination - single operation conditions
                if (condition1Array != null && condition2Array != null)
                {
                    // Identical single combinations return condition1. Differing ones fall through
                    // and return an empty array, because result is never filled on this path.
                    if (condition1Array.SequenceEqual(condition2Array))
                    {
                        return condition1;
                    }
                }
                else
                {
                    throw new ArgumentException($"Invalid condition arguments for invalidCombination merge operations: Single combination - {condition1}, {condition2}.");
                }
            }

            return result.ToArray();
        }

    }

}
