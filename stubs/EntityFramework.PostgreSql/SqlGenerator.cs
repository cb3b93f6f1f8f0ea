// Stand-in for an EF6 provider for PostgreSQL: PostgreSQL SQL for EF6 command trees (query, insert, update, delete,
// function import). Every relational node becomes a SELECT; a node over a plain SELECT * merges into it (filter, project,
// sort, skip, limit, distinct), otherwise the input becomes a derived table named after the tree's binding variable.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace EntityFramework.PostgreSql
{
    /// <summary>
    /// Writes the SQL and the parameters of one command tree.
    /// </summary>
    internal sealed class SqlGenerator
    {
        #region Shapes and selects

        /// <summary>
        /// The columns a row exposes: property name -> column name (string) or nested Shape.
        /// </summary>
        private sealed class Shape : List<KeyValuePair<string, object>>
        {
            public object this[string name]
            {
                get { return this.First(p => p.Key == name).Value; }
            }
        }

        private sealed class Sym
        {
            public string Alias;
            public Shape Shape;
        }

        private sealed class Sel
        {
            public string Table;      // a plain table (scan), nothing else set
            public string Raw;        // a complete query (union, values), nothing else set
            public string From;
            public Sym Star;          // SELECT * over this single FROM item when Cols is null
            public List<string> Cols;
            public Shape Shape;
            public List<string> Where = new List<string>();
            public string GroupBy, OrderBy, Limit, Offset;
            public bool Distinct;

            public bool Opaque { get { return Table != null || Raw != null; } }

            public string Sql()
            {
                if (Table != null) return "SELECT * FROM " + Table;
                if (Raw != null) return Raw;
                var s = "SELECT " + (Distinct ? "DISTINCT " : "") + (Cols == null ? "*" : string.Join(", ", Cols)) + " FROM " + From;
                if (Where.Count > 0) s += " WHERE " + string.Join(" AND ", Where);
                if (GroupBy != null) s += " GROUP BY " + GroupBy;
                if (OrderBy != null) s += " ORDER BY " + OrderBy;
                if (Limit != null) s += " LIMIT " + Limit;
                if (Offset != null) s += " OFFSET " + Offset;
                return s;
            }
        }

        #endregion

        private readonly Dictionary<string, Sym> _vars = new Dictionary<string, Sym>();
        private readonly NpgsqlCommand _command = new NpgsqlCommand();
        private bool _dml;
        private int _names;

        #region Entry

        public static NpgsqlCommand CreateCommand(DbCommandTree tree)
        {
            var g = new SqlGenerator();
            foreach (var p in tree.Parameters)
            {
                g._command.Parameters.Add(new NpgsqlParameter(p.Key, DbType(p.Value)));
            }
            g._command.CommandText = g.Generate(tree);
            return g._command;
        }

        private string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Ordered(Rel(query.Query));
            }
            var function = tree as DbFunctionCommandTree;
            if (function != null)
            {
                var f = function.EdmFunction;
                return "SELECT " + Q(f.Schema ?? "public") + "." + Q(f.StoreFunctionNameAttribute ?? f.Name) + "("
                    + string.Join(", ", f.Parameters.Select(p => "@" + p.Name)) + ")";
            }
            _dml = true;
            var mod = (DbModificationCommandTree)tree;
            var scan = (DbScanExpression)mod.Target.Expression;
            string alias = mod.Target.VariableName;
            Bind(alias, new Sym { Alias = alias, Shape = ShapeOf(scan.Target.ElementType) });
            string table = TableName(scan.Target) + " AS " + Q(alias);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                string sql = insert.SetClauses.Count == 0
                    ? "INSERT INTO " + table + " DEFAULT VALUES"
                    : "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name)))
                      + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Expr(c.Value))) + ")";
                return sql + Returning(insert.Returning);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                var sets = update.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Expr(c.Value)).ToList();
                if (sets.Count == 0)
                {
                    string key = scan.Target.ElementType.KeyMembers[0].Name;
                    sets.Add(Q(key) + " = " + Q(alias) + "." + Q(key));
                }
                return "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + Expr(update.Predicate) + Returning(update.Returning);
            }
            return "DELETE FROM " + table + " WHERE " + Expr(((DbDeleteCommandTree)tree).Predicate);
        }

        private string Returning(DbExpression returning)
        {
            if (returning == null) return "";
            var cols = new List<string>();
            Flatten(returning, cols, new HashSet<string>());
            return " RETURNING " + string.Join(", ", cols);
        }

        /// <summary>
        /// The SQL of a select with its columns in the order of the row type (the order EF reads them in).
        /// </summary>
        private string Ordered(Sel s)
        {
            if (s.Cols == null)
            {
                var w = s.Opaque ? Wrap(s, NewName()) : s;
                w.Cols = Leaves(w.Star.Shape).Select(c => Q(w.Star.Alias) + "." + Q(c) + " AS " + Q(c)).ToList();
                return w.Sql();
            }
            return s.Sql();
        }

        #endregion

        #region Relational nodes

        private Sel Rel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    var set = ((DbScanExpression)e).Target;
                    return new Sel { Table = TableName(set), Shape = ShapeOf(set.ElementType) };
                case DbExpressionKind.Filter:
                    var f = (DbFilterExpression)e;
                    var fs = Open(f.Input, s => s.Limit == null && s.Offset == null && !s.Distinct && s.GroupBy == null);
                    fs.Where.Add(Expr(f.Predicate));
                    return fs;
                case DbExpressionKind.Project:
                    var p = (DbProjectExpression)e;
                    var ps = Open(p.Input, s => !s.Distinct && s.GroupBy == null);
                    ps.Cols = new List<string>();
                    ps.Shape = Flatten(p.Projection, ps.Cols, new HashSet<string>());
                    ps.Star = null;
                    return ps;
                case DbExpressionKind.Sort:
                    var o = (DbSortExpression)e;
                    var os = Open(o.Input, s => s.Limit == null && s.Offset == null && !s.Distinct && s.GroupBy == null);
                    os.OrderBy = SortKeys(o.SortOrder);
                    return os;
                case DbExpressionKind.Skip:
                    var k = (DbSkipExpression)e;
                    var ks = Open(k.Input, s => s.Limit == null && s.Offset == null && !s.Distinct && s.GroupBy == null);
                    ks.OrderBy = SortKeys(k.SortOrder);
                    ks.Offset = Expr(k.Count);
                    return ks;
                case DbExpressionKind.Limit:
                    var l = (DbLimitExpression)e;
                    var ls = Rel(l.Argument);
                    if (ls.Opaque || ls.Limit != null) ls = Wrap(ls, NewName());
                    ls.Limit = Expr(l.Limit);
                    return ls;
                case DbExpressionKind.Distinct:
                    var ds = Rel(((DbDistinctExpression)e).Argument);
                    if (ds.Opaque || ds.Limit != null || ds.Offset != null || ds.OrderBy != null || ds.Distinct) ds = Wrap(ds, NewName());
                    ds.Distinct = true;
                    return ds;
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    var j = (DbJoinExpression)e;
                    string op = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    string from = FromItem(j.Left, false) + op + FromItem(j.Right, false) + " ON " + Expr(j.JoinCondition);
                    return Joined(from, new[] { j.Left.VariableName, j.Right.VariableName });
                case DbExpressionKind.CrossJoin:
                    var c = (DbCrossJoinExpression)e;
                    return Joined(string.Join(" CROSS JOIN ", c.Inputs.Select(i => FromItem(i, false))), c.Inputs.Select(i => i.VariableName).ToArray());
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                    var a = (DbApplyExpression)e;
                    string left = FromItem(a.Input, false);
                    string right = FromItem(a.Apply, true);
                    return Joined(left + (e.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN " : " LEFT OUTER JOIN ") + right
                        + (e.ExpressionKind == DbExpressionKind.OuterApply ? " ON TRUE" : ""), new[] { a.Input.VariableName, a.Apply.VariableName });
                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Intersect:
                case DbExpressionKind.Except:
                    var b = (DbBinaryExpression)e;
                    var bl = Rel(b.Left);
                    string setOp = e.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL " : e.ExpressionKind == DbExpressionKind.Intersect ? " INTERSECT " : " EXCEPT ";
                    return new Sel { Raw = "(" + Ordered(bl) + ")" + setOp + "(" + Ordered(Rel(b.Right)) + ")", Shape = bl.Shape };
                case DbExpressionKind.NewInstance:
                    var n = (DbNewInstanceExpression)e;
                    Shape shape = null;
                    var rows = new List<string>();
                    foreach (var arg in n.Arguments)
                    {
                        var cols = new List<string>();
                        shape = Flatten(arg, cols, new HashSet<string>());
                        rows.Add("SELECT " + string.Join(", ", cols));
                    }
                    if (rows.Count == 0) throw new NotSupportedException("Empty collection");
                    return new Sel { Raw = string.Join(" UNION ALL ", rows), Shape = shape };
                default:
                    throw new NotSupportedException("Relational expression " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// The input of a node as a select it may add to (when mergeable), its variable bound to the select's columns.
        /// </summary>
        private Sel Open(DbExpressionBinding input, Func<Sel, bool> mergeable)
        {
            var s = Rel(input.Expression);
            if (!s.Opaque && s.Cols == null && mergeable(s))
            {
                Bind(input.VariableName, s.Star);
                return s;
            }
            return Wrap(s, input.VariableName);
        }

        private Sel Wrap(Sel s, string alias)
        {
            var sym = new Sym { Alias = alias, Shape = s.Shape };
            Bind(alias, sym);
            return new Sel { From = (s.Table ?? "(" + s.Sql() + ")") + " AS " + Q(alias), Star = sym, Shape = s.Shape };
        }

        private string FromItem(DbExpressionBinding binding, bool lateral)
        {
            var s = Rel(binding.Expression);
            Bind(binding.VariableName, new Sym { Alias = binding.VariableName, Shape = s.Shape });
            return (s.Table ?? (lateral ? "LATERAL (" : "(") + s.Sql() + ")") + " AS " + Q(binding.VariableName);
        }

        private Sel Joined(string from, string[] vars)
        {
            var sel = new Sel { From = from, Cols = new List<string>(), Shape = new Shape() };
            var used = new HashSet<string>();
            foreach (var v in vars)
            {
                sel.Shape.Add(new KeyValuePair<string, object>(v, Expand(_vars[v].Alias, _vars[v].Shape, sel.Cols, used)));
            }
            return sel;
        }

        private Sel GroupBy(DbGroupByExpression g)
        {
            var s = Rel(g.Input.Expression);
            Sel sel;
            Sym sym;
            if (!s.Opaque && s.Cols == null && s.Limit == null && s.Offset == null && !s.Distinct && s.GroupBy == null && s.OrderBy == null)
            {
                sel = s;
                sym = s.Star;
            }
            else
            {
                sel = Wrap(s, g.Input.VariableName);
                sym = sel.Star;
            }
            Bind(g.Input.VariableName, sym);
            Bind(g.Input.GroupVariableName, sym);
            var row = (RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType;
            sel.Cols = new List<string>();
            sel.Shape = new Shape();
            sel.Star = null;
            var keys = g.Keys.Select(Expr).ToList();
            for (int i = 0; i < keys.Count; i++)
            {
                AddCol(sel, keys[i], row.Properties[i].Name);
            }
            for (int i = 0; i < g.Aggregates.Count; i++)
            {
                var agg = (DbFunctionAggregate)g.Aggregates[i];
                string arg = (agg.Distinct ? "DISTINCT " : "") + string.Join(", ", agg.Arguments.Select(Expr));
                string name = agg.Function.Name.ToUpperInvariant();
                if (name == "BIGCOUNT") name = "COUNT";
                AddCol(sel, "CAST(" + name + "(" + arg + ") AS " + TypeName(agg.ResultType) + ")", row.Properties[keys.Count + i].Name);
            }
            if (keys.Count > 0) sel.GroupBy = string.Join(", ", keys);
            return sel;
        }

        private static void AddCol(Sel sel, string expr, string name)
        {
            sel.Cols.Add(expr + " AS " + Q(name));
            sel.Shape.Add(new KeyValuePair<string, object>(name, name));
        }

        // NULLS FIRST/LAST: NULL sorts lowest, as in SQL Server, which the code was written for.
        private string SortKeys(IList<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Expr(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")));
        }

        #endregion

        #region Rows

        /// <summary>
        /// Adds the columns of a row-valued (or scalar) expression to cols and returns their shape.
        /// </summary>
        private Shape Flatten(DbExpression e, List<string> cols, HashSet<string> used)
        {
            var shape = new Shape();
            var n = e as DbNewInstanceExpression;
            if (n != null && e.ResultType.EdmType is StructuralType)
            {
                var members = ((StructuralType)e.ResultType.EdmType).Members;
                for (int i = 0; i < n.Arguments.Count; i++)
                {
                    var arg = n.Arguments[i];
                    if (arg.ResultType.EdmType is StructuralType)
                    {
                        shape.Add(new KeyValuePair<string, object>(members[i].Name, Flatten(arg, cols, used)));
                    }
                    else
                    {
                        string name = Unique(members[i].Name, used);
                        cols.Add(Expr(arg) + " AS " + Q(name));
                        shape.Add(new KeyValuePair<string, object>(members[i].Name, name));
                    }
                }
                return shape;
            }
            if (e.ResultType.EdmType is StructuralType)
            {
                string alias;
                var inner = (Shape)Resolve(e, out alias);
                return Expand(alias, inner, cols, used);
            }
            string col = Unique("C1", used);
            cols.Add(Expr(e) + " AS " + Q(col));
            shape.Add(new KeyValuePair<string, object>("", col));
            return shape;
        }

        private static Shape Expand(string alias, Shape inner, List<string> cols, HashSet<string> used)
        {
            var shape = new Shape();
            foreach (var p in inner)
            {
                var sub = p.Value as Shape;
                if (sub != null)
                {
                    shape.Add(new KeyValuePair<string, object>(p.Key, Expand(alias, sub, cols, used)));
                }
                else
                {
                    string name = Unique((string)p.Value, used);
                    cols.Add(Q(alias) + "." + Q((string)p.Value) + " AS " + Q(name));
                    shape.Add(new KeyValuePair<string, object>(p.Key, name));
                }
            }
            return shape;
        }

        private static IEnumerable<string> Leaves(Shape shape)
        {
            foreach (var p in shape)
            {
                var sub = p.Value as Shape;
                if (sub != null)
                {
                    foreach (var c in Leaves(sub)) yield return c;
                }
                else
                {
                    yield return (string)p.Value;
                }
            }
        }

        private static string Unique(string name, HashSet<string> used)
        {
            string n = name;
            for (int i = 1; !used.Add(n); i++) n = name + i;
            return n;
        }

        private static Shape ShapeOf(EntityTypeBase type)
        {
            var shape = new Shape();
            foreach (var p in type.Members) shape.Add(new KeyValuePair<string, object>(p.Name, p.Name));
            return shape;
        }

        private object Resolve(DbExpression e, out string alias)
        {
            var v = e as DbVariableReferenceExpression;
            if (v != null)
            {
                var sym = _vars[v.VariableName];
                alias = sym.Alias;
                return sym.Shape;
            }
            var p = e as DbPropertyExpression;
            if (p != null)
            {
                return ((Shape)Resolve(p.Instance, out alias))[p.Property.Name];
            }
            throw new NotSupportedException("Row expression " + e.ExpressionKind);
        }

        private void Bind(string name, Sym sym)
        {
            _vars[name] = sym;
        }

        private string NewName()
        {
            return "T" + (++_names).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region Values

        private string Expr(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    var constant = (DbConstantExpression)e;
                    if (_dml)
                    {
                        var parameter = new NpgsqlParameter("p" + _command.Parameters.Count, DbType(e.ResultType)) { Value = constant.Value };
                        _command.Parameters.Add(parameter);
                        return "@" + parameter.ParameterName;
                    }
                    return Literal(constant.Value, e.ResultType);
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + TypeName(e.ResultType) + ")";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                    string alias;
                    object col = Resolve(e, out alias);
                    var shape = col as Shape;
                    if (shape != null) col = shape[""];
                    return Q(alias) + "." + Q((string)col);
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Plus: return Binary(e, " + ");
                case DbExpressionKind.Minus: return Binary(e, " - ");
                case DbExpressionKind.Multiply: return Binary(e, " * ");
                case DbExpressionKind.Divide: return Binary(e, " / ");
                case DbExpressionKind.Modulo: return Binary(e, " % ");
                case DbExpressionKind.UnaryMinus: return "(-" + Expr(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Not: return "(NOT " + Expr(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull: return "(" + Expr(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.IsEmpty: return "(NOT EXISTS (" + Rel(((DbIsEmptyExpression)e).Argument).Sql() + "))";
                case DbExpressionKind.Element: return "(" + Ordered(Rel(((DbElementExpression)e).Argument)) + ")";
                case DbExpressionKind.Cast: return "CAST(" + Expr(((DbCastExpression)e).Argument) + " AS " + TypeName(e.ResultType) + ")";
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    return "(" + Expr(like.Argument) + " LIKE " + Expr(like.Pattern) + (like.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Expr(like.Escape)) + ")";
                case DbExpressionKind.In:
                    var inExpr = (DbInExpression)e;
                    return inExpr.List.Count == 0 ? "FALSE" : "(" + Expr(inExpr.Item) + " IN (" + string.Join(", ", inExpr.List.Select(Expr)) + "))";
                case DbExpressionKind.Case:
                    var c = (DbCaseExpression)e;
                    var s = "CASE";
                    for (int i = 0; i < c.When.Count; i++) s += " WHEN " + Expr(c.When[i]) + " THEN " + Expr(c.Then[i]);
                    return s + (c.Else.ExpressionKind == DbExpressionKind.Null ? "" : " ELSE " + Expr(c.Else)) + " END";
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                default:
                    throw new NotSupportedException("Expression " + e.ExpressionKind);
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var b = e as DbBinaryExpression;
            if (b != null) return "(" + Expr(b.Left) + op + Expr(b.Right) + ")";
            var a = (DbArithmeticExpression)e;
            return "(" + Expr(a.Arguments[0]) + op + Expr(a.Arguments[1]) + ")";
        }

        private string Function(DbFunctionExpression e)
        {
            var a = e.Arguments.Select(Expr).ToList();
            if (e.Function.NamespaceName != "Edm")
            {
                string name = e.Function.BuiltInAttribute ? e.Function.Name : Q(e.Function.Schema ?? "public") + "." + Q(e.Function.StoreFunctionNameAttribute ?? e.Function.Name);
                return name + "(" + string.Join(", ", a) + ")";
            }
            switch (e.Function.Name)
            {
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Length": return "CAST(char_length(" + a[0] + ") AS int4)";
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(strpos(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return "starts_with(" + a[0] + ", " + a[1] + ")";
                case "EndsWith": return "(right(" + a[0] + ", char_length(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "strpos(" + a[1] + ", " + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Left": return "left(" + a[0] + ", " + a[1] + ")";
                case "Right": return "right(" + a[0] + ", " + a[1] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Reverse": return "reverse(" + a[0] + ")";
                case "Year": case "Month": case "Day": case "Hour": case "Minute":
                    return "CAST(date_part('" + e.Function.Name.ToLowerInvariant() + "', " + a[0] + ") AS int4)";
                case "Second": return "CAST(floor(date_part('second', " + a[0] + ")) AS int4)";
                case "Millisecond": return "CAST(floor(date_part('milliseconds', " + a[0] + ")) AS int4) % 1000";
                case "DayOfYear": return "CAST(date_part('doy', " + a[0] + ") AS int4)";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "now()";
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "AddYears": return "(" + a[0] + " + make_interval(years => " + a[1] + "))";
                case "AddMonths": return "(" + a[0] + " + make_interval(months => " + a[1] + "))";
                case "AddDays": return "(" + a[0] + " + make_interval(days => " + a[1] + "))";
                case "AddHours": return "(" + a[0] + " + make_interval(hours => " + a[1] + "))";
                case "AddMinutes": return "(" + a[0] + " + make_interval(mins => " + a[1] + "))";
                case "AddSeconds": return "(" + a[0] + " + make_interval(secs => " + a[1] + "))";
                case "DiffDays": return "CAST(date_part('day', date_trunc('day', " + a[1] + ") - date_trunc('day', " + a[0] + ")) AS int4)";
                case "DiffHours": return "CAST(floor(extract(epoch FROM " + a[1] + " - " + a[0] + ") / 3600) AS int4)";
                case "DiffMinutes": return "CAST(floor(extract(epoch FROM " + a[1] + " - " + a[0] + ") / 60) AS int4)";
                case "DiffSeconds": return "CAST(floor(extract(epoch FROM " + a[1] + " - " + a[0] + ")) AS int4)";
                case "Abs": return "abs(" + a[0] + ")";
                case "Ceiling": return "ceil(" + a[0] + ")";
                case "Floor": return "floor(" + a[0] + ")";
                case "Round": return "round(" + string.Join(", ", a) + ")";
                case "Truncate": return "trunc(" + string.Join(", ", a) + ")";
                case "Power": return "power(" + a[0] + ", " + a[1] + ")";
                case "NewGuid": return "gen_random_uuid()";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";
                default: throw new NotSupportedException("Function Edm." + e.Function.Name);
            }
        }

        private static string Literal(object value, TypeUsage type)
        {
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (value is DateTime) return "TIMESTAMP '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            if (value is DateTimeOffset) return "TIMESTAMPTZ '" + ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", CultureInfo.InvariantCulture) + "'";
            if (value is Guid) return "CAST('" + value + "' AS uuid)";
            if (value is byte[]) return "decode('" + BitConverter.ToString((byte[])value).Replace("-", "") + "', 'hex')";
            if (value is double) return "CAST('" + ((double)value).ToString("R", CultureInfo.InvariantCulture) + "' AS float8)";
            if (value is float) return "CAST('" + ((float)value).ToString("R", CultureInfo.InvariantCulture) + "' AS float4)";
            return "CAST(" + Convert.ToString(value, CultureInfo.InvariantCulture) + " AS " + TypeName(type) + ")";
        }

        #endregion

        #region Names and types

        private static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string TableName(EntitySetBase set)
        {
            return Q(set.Schema ?? "public") + "." + Q(set.Table ?? set.Name);
        }

        internal static string StoreTypeName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "interval";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: return "text";
            }
        }

        private static string TypeName(TypeUsage type)
        {
            return StoreTypeName(((PrimitiveType)type.EdmType).PrimitiveTypeKind);
        }

        private static NpgsqlDbType DbType(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case PrimitiveTypeKind.Time: return NpgsqlDbType.Interval;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: return NpgsqlDbType.Text;
            }
        }

        #endregion
    }
}
